/*
 * Provides a check box drawn as a flat toggle button with palette-editable colours, most of them
 * forwarded to FlatAppearance, and a foreground colour swapped on each check change. The exclusive
 * subclass turns each click into checking itself. When checked, it clears every other exclusive
 * button that shares its parent, so one stays checked within a container.
 */
using Solvator.Controls.Design;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;

namespace Solvator.Controls
{
    /// <summary>
    /// A check box shown as a flat toggle button.
    /// </summary>
    [Designer(typeof(FlatControlDesigner))]
    public class FlatCheckedButton : CheckBox
    {
        public FlatCheckedButton()
        {
            Appearance = Appearance.Button;
            FlatStyle = FlatStyle.Flat;
            TextAlign = ContentAlignment.MiddleCenter;
            BackColor = Color.FromArgb(0, 44, 55);
            ForeColor = Color.FromArgb(145, 161, 161);
            CheckedBackColor = Color.FromArgb(0, 77, 88);
            CheckedForeColor = Color.FromArgb(239, 231, 212);
        }

        /// <summary>
        /// The property grid edits these with NiceColorPaletteEditor. Because this button is
        /// neither a FlatTheme nor IThemed, that editor offers its default Solarized palette.
        /// </summary>
        [Category("Solvator"), Editor(typeof(NiceColorPaletteEditor), typeof(UITypeEditor))]
        public Color BorderColor { get => FlatAppearance.BorderColor; set => FlatAppearance.BorderColor = value; }

        [Category("Solvator")]
        public int BorderSize { get => FlatAppearance.BorderSize; set => FlatAppearance.BorderSize = value; }

        [Category("Solvator"), Editor(typeof(NiceColorPaletteEditor), typeof(UITypeEditor))]
        public Color CheckedBackColor { get => FlatAppearance.CheckedBackColor; set => FlatAppearance.CheckedBackColor = value; }

        Color _checkedForeColor;

        /// <summary>
        /// The text colour while checked; ForeColor is used while unchecked.
        /// </summary>
        [Category("Solvator"), Editor(typeof(NiceColorPaletteEditor), typeof(UITypeEditor))]
        public Color CheckedForeColor { get => _checkedForeColor; set { _checkedForeColor = value; Invalidate(); } }

        [Category("Solvator"), Editor(typeof(NiceColorPaletteEditor), typeof(UITypeEditor))]
        public Color MouseDownBackColor { get => FlatAppearance.MouseDownBackColor; set => FlatAppearance.MouseDownBackColor = value; }

        [Category("Solvator"), Editor(typeof(NiceColorPaletteEditor), typeof(UITypeEditor))]
        public Color MouseOverBackColor { get => FlatAppearance.MouseOverBackColor; set => FlatAppearance.MouseOverBackColor = value; }

        Color _uncheckedForeColor;

        /// <summary>
        /// Saves the current ForeColor on check and restores it on uncheck, so the colour set while
        /// unchecked comes back after the checked one.
        /// </summary>
        protected override void OnCheckedChanged(EventArgs e)
        {
            if (Checked)
            {
                _uncheckedForeColor = ForeColor;
                ForeColor = CheckedForeColor;
            }
            else ForeColor = _uncheckedForeColor;
            base.OnCheckedChanged(e);
        }
    }

    /// <summary>
    /// A flat toggle button that, once checked, unchecks the exclusive buttons beside it. A click
    /// on a checked one leaves it checked.
    /// </summary>
    [Designer(typeof(FlatExclusiveCheckedButtonDesigner))]
    public class FlatExclusiveCheckedButton : FlatCheckedButton
    {
        public FlatExclusiveCheckedButton()
        {
            // Without this, base.OnClick would toggle the state again after OnClick sets Checked,
            // turning a click on an unchecked button back off.
            AutoCheck = false;
        }

        protected override void OnClick(EventArgs e)
        {
            Checked = true;
            base.OnClick(e);
        }

        protected override void OnCheckedChanged(EventArgs e)
        {
            if (Checked && Parent != null)
            {
                // Setting a sibling to false raises its OnCheckedChanged with Checked false, so
                // the loop does not recurse. The siblings' CheckedChanged events fire before this
                // button's, which the base call raises after the loop.
                foreach (Control c in Parent.Controls)
                    if (c != this && c is FlatExclusiveCheckedButton b)
                        b.Checked = false;
            }
            base.OnCheckedChanged(e);
        }
    }
}
