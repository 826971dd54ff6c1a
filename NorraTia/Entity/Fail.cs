/*
 * Records a channel with its fail text and result, all as strings.
 */
namespace NorraTia.Entity
{
    public class Fail
    {
        public string channel { get; set; }
        public string fail { get; set; }
        public string result { get; set; }
    }
}
