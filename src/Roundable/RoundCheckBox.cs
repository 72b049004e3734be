/*
 * A composite check box that pairs a checkable RoundButton showing a tick with a RoundLabel
 * showing the caption, both created in InitializeComponent. Text, Font and ForeColor are passed
 * through to the label, and Checked is passed through to the button. The button's CheckedChanged
 * is relayed as CheckedChangedEvent along with the new value.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Solvator.Controls.Design;
using System.Drawing.Design;

namespace Solvator.Controls.Roundable
{
    [DefaultEvent("CheckedChangedEvent")]
    public partial class RoundCheckBox : UserControl
    {
        [Category("Solvator"),DefaultValue("")]
        [Browsable(true), Bindable(true), EditorBrowsable(EditorBrowsableState.Always), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public string Text { get => lbl.Text; set => lbl.Text = value; }

        [Category("Solvator")]
        [Browsable(true)]
        public override Font Font { get => base.Font; set { base.Font = lbl.Font = value; Invalidate(); } }

        [Category("Solvator")]
        [Browsable(true), EditorBrowsable(EditorBrowsableState.Always), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Editor(typeof(NiceColorPaletteEditor), typeof(UITypeEditor))]
        public override Color ForeColor { get => base.ForeColor; set { base.ForeColor = lbl.ForeColor = value; Invalidate(); } }

        [Category("Solvator")]
        [Browsable(true), EditorBrowsable(EditorBrowsableState.Always), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Editor(typeof(NiceColorPaletteEditor), typeof(UITypeEditor))]
        public override Color BackColor { get => base.BackColor; set { base.BackColor = value; Invalidate(); } }

        /// <summary>
        /// Setting this from code uses the button's setter, which does not raise
        /// CheckedChangedEvent; only clicks do.
        /// </summary>
        [Category("Solvator")]
        public bool Checked { get => cb.Checked; set => cb.Checked = value; }

        public delegate void CheckedChangedEventHandler(RoundCheckBox sender, bool value);
        [Category("Solvator")]
        public event CheckedChangedEventHandler CheckedChangedEvent = null;

        public RoundCheckBox()
        {
            InitializeComponent();
            // The subscription has to come after InitializeComponent, which creates cb. The
            // relayed value is read after the button has updated, so it is the new state.
            cb.CheckedChanged += (o, e) =>
            {
                CheckedChangedEvent?.Invoke(this, cb.Checked);
            };
        }
    }
}
