/*
 * Wraps a single Bitmap in a property, which is null until assigned.
 */
using System.Drawing;

namespace NorraTia.Entity
{
    public class GetImage
    {
        public Bitmap getImage { get; set; }
    }
}
