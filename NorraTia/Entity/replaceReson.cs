/*
 * Describes a replacement reply: a code, message and data string, plus a list of error entries,
 * each with its own code and message.
 */
using System.Collections.Generic;

namespace NorraTia.Entity
{
    public class replaceReson
    {        
        public string code { get; set; }
        public string message { get; set; }
        public string data { get; set; }
        public List<error> errorMessage { get; set; }
    }
    public class error
    {
        public string code { get; set; }
        public string message { get; set; }
    }
}
