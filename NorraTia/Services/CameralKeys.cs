namespace NorraTia.Services
{
    /// <summary>
    /// A plain string key/value pair; neither property is checked or required.
    /// </summary>
    public class CameralKeys
    {
        public string key { get; set; }

        public string value { get; set; }
    }
}
