// Stand-in for the LotusAPI library (no registry serves it): only the image members that
// Solvator.Controls calls.
using System.Drawing;

namespace LotusAPI.MV
{
    /// <summary>
    /// An image held as its own copy of the pixels.
    /// </summary>
    public class Image
    {
        readonly Bitmap _bmp;

        public Image(Bitmap bmp)
        {
            _bmp = bmp == null ? null : new Bitmap(bmp);
        }

        public int Width => _bmp?.Width ?? 0;
        public int Height => _bmp?.Height ?? 0;
        public bool IsEmpty => Width == 0 || Height == 0;

        public Bitmap ToBitmap()
        {
            return new Bitmap(_bmp);
        }
    }
}
