/*
 * Groups float lists by integer channel; ILVaule holds a list of such entries.
 */
using System.Collections.Generic;

namespace NorraTia.Entity
{
    public class IL
    {
        public int channel { get; set; }
        public List<float> il { get; set; }
    }
    public  class ILVaule
    {
        public List<IL> ILitem { get; set; }
    }
}
