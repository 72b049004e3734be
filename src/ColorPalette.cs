/*
 * Holds a list of colors as a designer component, editable through the standard collection editor
 * and starting with Transparent, Black and White.
 */
using Solvator.Controls.Design;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Solvator.Controls
{
    public class ColorPalette : Component
    {
        [System.ComponentModel.Category("Solvator")]
        [Editor(typeof(System.ComponentModel.Design.CollectionEditor), typeof(UITypeEditor))]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<Color> Colors { get; set; } = new List<Color>()
        {
            Color.Transparent, 
            Color.Black,
            Color.White
        };

        private IContainer components = null;

        public ColorPalette()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
        }
    }
}
