/*
 * Groups the results of one dataSet call; each member is null when its parser returned null.
 */
namespace odtr2sor
{
    public class odtrDataSet
    {
        public FxdParams fxdPs { get; set; }
        public DataPts dataPt { get; set; }
        public KeyEvents keyEvent { get; set; }
        public string[] supP { get; set; }
        public byte[] genP { get; set; }
    }
}
