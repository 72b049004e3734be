using System.Drawing;

namespace Solvator.Controls
{
    /// <summary>
    /// Named colours. Each access returns a new Color value.
    /// </summary>
    public static class NiceColor
    {
        public static Color GreenSea { get { return Color.FromArgb(22, 160, 133); } }
        public static Color Emerald { get { return Color.FromArgb(46, 204, 113); } }
    }
}
