/*
 * Internal type linking a channel string to its list of float thresholds.
 */
using System.Collections.Generic;

namespace NorraTia.Entity
{
    class ThresHold
    {
        public string channel { get; set; }
        public List<float> threshold { get; set; }

    }
}
