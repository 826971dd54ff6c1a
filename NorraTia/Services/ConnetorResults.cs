using System;

namespace NorraTia.Services
{
    public class ConnetorResults
    {
        public int Index { get; set; }
        public int GroupNo { get; set; }
        public int PinNo { get; set; }
        public int PostX { get; set; }
        public int PostY { get; set; }
        public int Width { get; set; }
        public int Heigth { get; set; }
        /// <summary>
        /// Area is stored on its own and is not computed from Width and Heigth here.
        /// </summary>
        public int Area { get; set; }
    }
}
