using System.Collections.Generic;

namespace odtr2sor
{
    public class DataPts
    {
        //Total Number of Data Points
        public int TotalDataPoints { get; set; }
        //Scaling Factor
        public int ScaleFactor { get; set; }
        //Total length of following data sample entries
        //(value = <Total Number of Data Points> * 2)
        public int DataByteLength { get; set; }
        /// <summary>
        /// Nothing here keeps points.Count equal to TotalDataPoints.
        /// </summary>
        public List<double> points { get; set; }
        public double PointSpacing { get; set; }
    }
}
