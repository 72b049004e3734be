/*
 * Supplies a fixed palette of 21 colours: thirteen base shades running from darkest to lightest,
 * then eight accent colours.
 */
using System.Collections.Generic;
using System.Drawing;

namespace Solvator.Controls
{
    public class SolarizedColorPalette : ColorPalette
    {
        /// <summary>
        /// Fills Colors with the named colours, in the order they are declared.
        /// </summary>
        public SolarizedColorPalette()
        {
            // Each getter builds its Color on every read, and Color is a struct, so the list holds
            // its own copies of these values.
            Colors = new List<Color>
            {
                Base05, Base04, Base03, Base02, Base021, Base022, Base023, Base01, Base00, Base0, Base1, Base2, Base3,
                Yellow, Orange, Red, Magenta, Violet, Blue, Cyan, Green
            };
        }

        /// <summary>
        /// Several of these match literal defaults in the other controls. Base05 is
        /// FlatVerticalScrollBar's back colour, Base04 is the back colour of FlatProgressBar and
        /// FlatPropertyGrid, and Base00 is FlatBannerPanel's fore colour.
        /// </summary>
        public static Color Base05 { get { return Color.FromArgb(0, 22, 33); } }
        public static Color Base04 { get { return Color.FromArgb(0, 33, 44); } }
        public static Color Base03 { get { return Color.FromArgb(0, 43, 55); } }
        public static Color Base02 { get { return Color.FromArgb(0, 54, 67); } }
        /// <summary>
        /// Base021 to Base023 add steps between Base02 and Base01, each roughly 11 higher in green
        /// and blue.
        /// </summary>
        public static Color Base021 { get { return Color.FromArgb(0, 66, 77); } }
        public static Color Base022 { get { return Color.FromArgb(0, 77, 88); } }
        public static Color Base023 { get { return Color.FromArgb(0, 88, 99); } }
        public static Color Base01 { get { return Color.FromArgb(86, 110, 118); } }
        public static Color Base00 { get { return Color.FromArgb(98, 123, 131); } }
        public static Color Base0 { get { return Color.FromArgb(129, 148, 150); } }
        public static Color Base1 { get { return Color.FromArgb(146, 161, 161); } }
        public static Color Base2 { get { return Color.FromArgb(239, 231, 212); } }
        public static Color Base3 { get { return Color.FromArgb(254, 245, 226); } }

        /// <summary>
        /// The accent colours; Green equals FlatProgressBar's default bar colour.
        /// </summary>
        public static Color Yellow { get { return Color.FromArgb(186,135,  0); } }
        public static Color Orange { get { return Color.FromArgb(211, 78,  1); } }
        public static Color Red { get { return Color.FromArgb(229, 59,  40); } }
        public static Color Magenta { get { return Color.FromArgb(218, 66,130); } }
        public static Color Violet { get { return Color.FromArgb(102,117,197); } }
        public static Color Blue { get { return Color.FromArgb(0,  141,212); } }
        public static Color Cyan { get { return Color.FromArgb(0,  159,152); } }
        public static Color Green { get { return Color.FromArgb(134,150,  0); } }
    }
}
