using System;

namespace NorraTia.Services
{
    /// <summary>
    /// Plain data holder; group, pin and index get no range checks.
    /// </summary>
    public class ConnectorGroupPin
    {
        public int GroupNo { get; set; }
        public int PinNo { get; set; }
        public int Index { get; set; }
    }
}
