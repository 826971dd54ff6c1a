namespace NorraTia.Entity
{
    public class Marker
    {
        /// <summary>
        /// distance and xValue are separate properties; setting one never updates the other.
        /// </summary>
        public string makerMethod { get; set; } //marker方法  Reflelam,loss value
        public string label { get; set; }// label 
        public int point { get; set; }// Num
        public double distance { get; set; }//distance km（range）
        public double xValue { get; set; }//distance
        public double yValue { get; set; }// power

    }
}
