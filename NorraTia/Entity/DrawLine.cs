/*
 * Carries one data string with two cycle counts and its TestQueue entry.
 */
using NorraTia.Services;

namespace NorraTia.Entity
{
    public class DrawLine
    {
        public string Data { get; set; }
        public int cycle { get; set; }

        public int TestCycle { get; set; }

        public TestQueue testPares { get; set; }

    }
}
