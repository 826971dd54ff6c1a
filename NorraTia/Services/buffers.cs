namespace NorraTia.Services
{
    /// <summary>
    /// Holds a byte array and a separate length; this class does not tie length to buffer.Length.
    /// </summary>
    public class buffers
    {
        public byte[] buffer { get; set; }
        public int length { get; set; }
    }
}
