namespace NorraTia.Services
{
    /// <summary>
    /// Every member, X and Y included, is a string, so numeric use needs parsing.
    /// </summary>
    public class ChartPoint
    {
        public string LN { get; set; }
        public string X { get; set; }
        public string Y { get; set; }
        public string T { get; set; }
        public string TT { get; set; }
        public string TW { get; set; }
        public string ID { get; set; }
    }
}
