/*
 * Pairs an old code string with the new one that replaces it.
 */
namespace NorraTia.Entity
{
    public class replaceCode
    {
        public string oldCode { get; set; }
        public string newCode { get; set; }
    }
}
