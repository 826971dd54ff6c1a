using System.Collections.Generic;

namespace NorraTia.Services
{
    public class ChartPointLists
    {
        /// <summary>
        /// Not initialised here, so it stays null until a caller assigns a list.
        /// </summary>
        public List<ChartPoint> ChartPintLists { get; set; }
    }
}
