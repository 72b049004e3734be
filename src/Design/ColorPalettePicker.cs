/*
 * Lays out one clickable swatch per palette colour in a flow panel and sizes itself to the rows
 * they need. A click stores the swatch colour and asks the editor service to close the drop-down.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace Solvator.Controls.Design
{
    /// <summary>
    /// Drop-down of a palette's colours for a property editor. Picking a swatch closes the drop-down.
    /// </summary>
    public class ColorPalettePicker : UserControl
    {
        private FlowLayoutPanel panel;
        IWindowsFormsEditorService _editorService = null;

        /// <summary>
        /// The picked colour; until a swatch is picked, the value handed in.
        /// </summary>
        public Color SelectedColor { get; private set; }

        public ColorPalettePicker(IWindowsFormsEditorService editorService, ColorPalette palette, object value)
        {
            InitializeComponent();
            _editorService = editorService;
            // A value that is not a Color leaves SelectedColor as Color.Empty until a swatch is
            // clicked.
            if (value is Color c) SelectedColor = c;
            foreach (var color in palette.Colors)
            {
                // Each swatch takes 24 plus 2 + 2 margin = 28 pixels, the row height used for
                // sizing. Eight fit the 224 pixels inside the 226-wide control with its 1-pixel
                // padding, so 10 colours give 2 rows and a height of 58.
                var swatch = new Panel { BackColor = color, Size = new Size(24, 24), Margin = new Padding(2), BorderStyle = BorderStyle.FixedSingle };
                swatch.Click += Swatch_Click;
                panel.Controls.Add(swatch);
            }
            // Eight swatches a row.
            Height = ((palette.Colors.Count + 7) / 8) * 28 + Padding.Vertical;
        }

        private void Swatch_Click(object sender, EventArgs e)
        {
            SelectedColor = ((Control)sender).BackColor;
            _editorService?.CloseDropDown();
        }

        private void InitializeComponent()
        {
            this.panel = new FlowLayoutPanel();
            this.SuspendLayout();
            // 
            // panel
            // 
            this.panel.BackColor = Color.FromArgb(0, 33, 44);
            this.panel.Dock = DockStyle.Fill;
            this.panel.Name = "panel";
            // 
            // ColorPalettePicker
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.FromArgb(86, 110, 118);
            this.Controls.Add(this.panel);
            this.Name = "ColorPalettePicker";
            this.Padding = new Padding(1);
            this.Size = new Size(226, 30);
            this.ResumeLayout(false);
        }
    }
}
