/*
 * Holds one block name with the position and size mapRead found for it.
 */
namespace odtr2sor
{
    public class BlockMap
    {
        public string blockID { get; set; }
        public int address { get; set; }
        public int Size { get; set; }


    }
}
