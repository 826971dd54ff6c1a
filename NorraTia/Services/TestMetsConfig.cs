/*
 * Plain data holders pairing a waveLength string with float thresholds, and a channel number with
 * a float list named il.
 */
using System.Collections.Generic;
using System.IO.Ports;

namespace NorraTia.Services
{
    public class METSCFG
    {
        public string waveLength { set; get; }
        public List<float> threshold { get; set; }
    }

    public class METSIL
    {
        public int channel { set; get; }
        public List<float> il { get; set; }
    }
}
