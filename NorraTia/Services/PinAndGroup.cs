/*
 * Holds a pin number, a group number, separate Fail pin and group numbers and an index as settable
 * integers, with no logic.
 */
using System;
using System.Diagnostics.Eventing.Reader;

namespace NorraTia.Services
{
    public  class PinAndGroup
    {
        public int PinNo { get; set; }

        public int GroupNo { get; set; }
        
        public int FailGroupNo { get; set; }

        public int FailPinNo { get; set; }

        public int Index { get; set; }
    }
}
