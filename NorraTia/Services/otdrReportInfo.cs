/*
 * Carries the descriptive fields of an OTDR test report as settable strings; numeric values such
 * as length, count and wavelength are text too, so any formatting or parsing happens in the code
 * that fills or reads them.
 */
using System.ServiceProcess;
using System.Net.Sockets;

namespace NorraTia.Services
{
    public class otdrReportInfo
    {
        public string cableName { get; set; }
        public string segmentName { get; set; }
        public string controlRoom { get; set; }
        public string cableSizeLength { get; set; }
        public string cableCount { get; set; }
        public string testWavelength { get; set; }
        public string userName { get; set; }
        public string testTime { get; set; }
        public string ODFBracketSN { get; set; }
        public string ODFFiberSN { get; set; }
        public string OTDRModel { get; set; }
    }
}
