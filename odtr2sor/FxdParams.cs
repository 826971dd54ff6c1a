using System;

namespace odtr2sor
{
    public  class FxdParams
    {
        // data type: long (unsigned 32 bit)
        public int DateTimeStamp { get; set; }
        public string UD { get; set; }
        // data type: int (unsigned short 16 bit)
        public int AcquisitionWavelength { get; set; }
        public int AcquisitionOffset { get; set; }
        public int AcquisitionOffsetDistance { get; set; }
        public int TestPulseWidth { get; set; }
        public int PulseWidthUnits { get; set; }
        // Data Spacing
        public int DS { get; set; }
        public int NPPW { get; set; }
        // Group Index (multiply with 100000)
        public int GroupIndex { get; set; }
        public int AR { get; set; }
        public int ARD { get; set; }
    }
}
