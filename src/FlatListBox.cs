/*
 * A borderless ListBox with preset background, text colors and a 12-point Segoe UI font. Its
 * colors appear in the Solvator property category with a palette editor.
 */
using Solvator.Controls.Design;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;

namespace Solvator.Controls
{
    public class FlatListBox : ListBox
    {
        [Category("Solvator")]
        [Editor(typeof(NiceColorPaletteEditor), typeof(UITypeEditor))]
        public override Color BackColor
        {
            get => base.BackColor;
            set => base.BackColor = value;
        }

        [Category("Solvator")]
        [Editor(typeof(NiceColorPaletteEditor), typeof(UITypeEditor))]
        public override Color ForeColor
        {
            get => base.ForeColor;
            set => base.ForeColor = value;
        }

        public FlatListBox()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Turning IntegralHeight off lets the list take any height instead of snapping to whole
        /// items.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // FlatListBox
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(33)))), ((int)(((byte)(44)))));
            this.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(161)))), ((int)(((byte)(161)))));
            this.IntegralHeight = false;
            this.ResumeLayout(false);
        }
    }
}
