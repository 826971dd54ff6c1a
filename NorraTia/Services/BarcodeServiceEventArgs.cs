/*
 * Fifteen completion-argument classes, one per asynchronous barcode-service call. Each class has
 * only a constructor that passes the error, the cancellation flag and the caller's state to
 * AsyncCompletedEventArgs. None adds a member of its own. A handler receiving any of them
 * therefore learns whether the call failed or was cancelled and which request it answers, but gets
 * no result value from these arguments.
 */
using System;
using System.ComponentModel;

namespace NorraTia.Services
{
	// The arguments of the barcode web service's completed events, named by the delegates in
	// BarcodeService.cs.
	public class GetAgencyByNoCompletedEventArgs : AsyncCompletedEventArgs
	{
		/// <summary>
		/// error is null for a call that finished normally.
		/// AsyncCompletedEventArgs.RaiseExceptionIfNecessary rethrows it wrapped, or throws when
		/// cancelled is true, so a handler can call that before reading anything else.
		/// </summary>
		public GetAgencyByNoCompletedEventArgs(Exception error, bool cancelled, object userState) : base(error, cancelled, userState) { }
	}
	public class GetDateTimeNowCompletedEventArgs : AsyncCompletedEventArgs
	{
		/// <summary>
		/// userState comes back as UserState, which lets one handler tell overlapping calls of the
		/// same method apart, e.g. two calls started with the states 1 and 2.
		/// </summary>
		public GetDateTimeNowCompletedEventArgs(Exception error, bool cancelled, object userState) : base(error, cancelled, userState) { }
	}
	public class GetDeliveryOrderInfoCompletedEventArgs : AsyncCompletedEventArgs
	{
		public GetDeliveryOrderInfoCompletedEventArgs(Exception error, bool cancelled, object userState) : base(error, cancelled, userState) { }
	}
	public class GetDeliveryOrderListCompletedEventArgs : AsyncCompletedEventArgs
	{
		public GetDeliveryOrderListCompletedEventArgs(Exception error, bool cancelled, object userState) : base(error, cancelled, userState) { }
	}
	public class GetFactoryAndWarehouseTreeCompletedEventArgs : AsyncCompletedEventArgs
	{
		public GetFactoryAndWarehouseTreeCompletedEventArgs(Exception error, bool cancelled, object userState) : base(error, cancelled, userState) { }
	}
	public class GetFactoryByNoCompletedEventArgs : AsyncCompletedEventArgs
	{
		public GetFactoryByNoCompletedEventArgs(Exception error, bool cancelled, object userState) : base(error, cancelled, userState) { }
	}
	public class GetProductByClassificationNoCompletedEventArgs : AsyncCompletedEventArgs
	{
		public GetProductByClassificationNoCompletedEventArgs(Exception error, bool cancelled, object userState) : base(error, cancelled, userState) { }
	}
	public class GetProductByNoCompletedEventArgs : AsyncCompletedEventArgs
	{
		public GetProductByNoCompletedEventArgs(Exception error, bool cancelled, object userState) : base(error, cancelled, userState) { }
	}
	public class GetProductClassificationTreeCompletedEventArgs : AsyncCompletedEventArgs
	{
		public GetProductClassificationTreeCompletedEventArgs(Exception error, bool cancelled, object userState) : base(error, cancelled, userState) { }
	}
	public class GetProductionOrderInfoCompletedEventArgs : AsyncCompletedEventArgs
	{
		public GetProductionOrderInfoCompletedEventArgs(Exception error, bool cancelled, object userState) : base(error, cancelled, userState) { }
	}
	/// <summary>
	/// The List and Info classes for production, delivery and return orders differ from each other
	/// only in their type names. The name alone says which call's completion a handler is
	/// receiving.
	/// </summary>
	public class GetProductionOrderListCompletedEventArgs : AsyncCompletedEventArgs
	{
		public GetProductionOrderListCompletedEventArgs(Exception error, bool cancelled, object userState) : base(error, cancelled, userState) { }
	}
	public class GetReturnOrderInfoCompletedEventArgs : AsyncCompletedEventArgs
	{
		public GetReturnOrderInfoCompletedEventArgs(Exception error, bool cancelled, object userState) : base(error, cancelled, userState) { }
	}
	public class GetReturnOrderListCompletedEventArgs : AsyncCompletedEventArgs
	{
		public GetReturnOrderListCompletedEventArgs(Exception error, bool cancelled, object userState) : base(error, cancelled, userState) { }
	}
	public class GetWarehouseByNoCompletedEventArgs : AsyncCompletedEventArgs
	{
		public GetWarehouseByNoCompletedEventArgs(Exception error, bool cancelled, object userState) : base(error, cancelled, userState) { }
	}
	public class LoginMainCompletedEventArgs : AsyncCompletedEventArgs
	{
		public LoginMainCompletedEventArgs(Exception error, bool cancelled, object userState) : base(error, cancelled, userState) { }
	}
}
