using System;
using System.CodeDom.Compiler;
using System.Runtime.InteropServices;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace NorraTia.Services
{
	[StructLayout(LayoutKind.Sequential)]
	public struct GUID
	{
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
		public byte[] Data1;

		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
		public byte[] Data2;

		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
		public byte[] Data3;

		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
		public byte[] Data4;
	}
	[GeneratedCode("wsdl", "4.6.1055.0")]
	public delegate void GetAgencyByNoCompletedEventHandler(object sender, GetAgencyByNoCompletedEventArgs e);
	[GeneratedCode("wsdl", "4.6.1055.0")]
	public delegate void GetDateTimeNowCompletedEventHandler(object sender, GetDateTimeNowCompletedEventArgs e);
	[GeneratedCode("wsdl", "4.6.1055.0")]
	public delegate void GetDeliveryOrderInfoCompletedEventHandler(object sender, GetDeliveryOrderInfoCompletedEventArgs e);
	[GeneratedCode("wsdl", "4.6.1055.0")]
	public delegate void GetDeliveryOrderListCompletedEventHandler(object sender, GetDeliveryOrderListCompletedEventArgs e);
	[GeneratedCode("wsdl", "4.6.1055.0")]
	public delegate void GetFactoryAndWarehouseTreeCompletedEventHandler(object sender, GetFactoryAndWarehouseTreeCompletedEventArgs e);
	[GeneratedCode("wsdl", "4.6.1055.0")]
	public delegate void GetFactoryByNoCompletedEventHandler(object sender, GetFactoryByNoCompletedEventArgs e);
	[GeneratedCode("wsdl", "4.6.1055.0")]
	public delegate void GetProductByClassificationNoCompletedEventHandler(object sender, GetProductByClassificationNoCompletedEventArgs e);
	[GeneratedCode("wsdl", "4.6.1055.0")]
	public delegate void GetProductByNoCompletedEventHandler(object sender, GetProductByNoCompletedEventArgs e);
	[GeneratedCode("wsdl", "4.6.1055.0")]
	public delegate void GetProductClassificationTreeCompletedEventHandler(object sender, GetProductClassificationTreeCompletedEventArgs e);
	[GeneratedCode("wsdl", "4.6.1055.0")]
	public delegate void GetProductionOrderInfoCompletedEventHandler(object sender, GetProductionOrderInfoCompletedEventArgs e);
	[GeneratedCode("wsdl", "4.6.1055.0")]
	public delegate void GetProductionOrderListCompletedEventHandler(object sender, GetProductionOrderListCompletedEventArgs e);
	[GeneratedCode("wsdl", "4.6.1055.0")]
	public delegate void GetReturnOrderInfoCompletedEventHandler(object sender, GetReturnOrderInfoCompletedEventArgs e);
	[GeneratedCode("wsdl", "4.6.1055.0")]
	public delegate void GetReturnOrderListCompletedEventHandler(object sender, GetReturnOrderListCompletedEventArgs e);
	[GeneratedCode("wsdl", "4.6.1055.0")]
	public delegate void GetWarehouseByNoCompletedEventHandler(object sender, GetWarehouseByNoCompletedEventArgs e);
	public struct HIDD_ATTRIBUTES
	{
		public int Size;

		public ushort VendorID;

		public ushort ProductID;

		public ushort VersionNumber;
	}
	public struct HIDP_CAPS
	{
		public short Usage;

		public short UsagePage;

		public short InputReportByteLength;

		public short OutputReportByteLength;

		public short FeatureReportByteLength;

		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 17)]
		public short[] Reserved;

		public short NumberLinkCollectionNodes;

		public short NumberInputButtonCaps;

		public short NumberInputValueCaps;

		public short NumberInputDataIndices;

		public short NumberOutputButtonCaps;

		public short NumberOutputValueCaps;

		public short NumberOutputDataIndices;

		public short NumberFeatureButtonCaps;

		public short NumberFeatureValueCaps;

		public short NumberFeatureDataIndices;
	}
	[GeneratedCode("wsdl", "4.6.1055.0")]
	public delegate void LoginMainCompletedEventHandler(object sender, LoginMainCompletedEventArgs e);
	public struct SP_DEVICE_INTERFACE_DETAIL_DATA
	{
		public int cbSize;

		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 255)]
		public byte[] DevicePath;
	}
	public struct SP_DEVINFO_DATA
	{
		public int cbSize;

		public GUID ClassGuid;

		public int DevInst;

		public IntPtr Reserved;
	}
	public struct SP_INTERFACE_DEVICE_DATA
	{
		public int cbSize;

		public GUID InterfaceClassGuid;

		public int Flags;

		public IntPtr Reserved;
	}
}
