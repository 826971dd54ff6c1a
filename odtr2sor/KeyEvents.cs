/*
 * Holds parallel per-event lists filled by OTDRFiles.KeyEvents, with one entry per decoded event
 * at the same index in each list: distances, segment lengths, running loss totals (in
 * ListSegmentLoss), splice losses, reflectances, attenuation coefficients, and type and mode
 * labels.
 */
using System.Collections.Generic;

namespace odtr2sor
{
    public class KeyEvents
    {    
        
        public List<double> listACIs = new List<double>();
        public List<double> ListDistance = new List<double>();               
        public List<double> ListSegmentDistance = new List<double>();        
        public List<double> ListSegmentLoss = new List<double>();        
        public List<double> ListLoss = new List<double>();        
        public List<double> ListReloss = new List<double>();
        public  List<string> ListEventType1 = new List<string>();
        public List<string> ListEventType2 = new List<string>();

    }
}
