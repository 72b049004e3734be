using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Solvator.Controls.Design;

namespace Solvator.Controls
{
    /// <summary>this class is intended to emulate a simple switch with two states
    /// like the plug of a standard mains switch. One state is ON, the other OFF.
    /// While the switch is not intended to be exchanged for a regulation or selection
    /// element, the basic mechanism is quite suitable for overwriting
    /// user-defined controls in control boards.</summary>
    [DefaultEvent("CheckedChangedEvent")]
    public class FlatCheckBox : FlatControlBase
    {
        public delegate void CheckedChanagedEventHandler(FlatCheckBox sender, bool isChecked);
        /// <summary>
        /// A handler vetoes the toggle by setting accept to false. With several handlers, only the
        /// last one's value counts.
        /// </summary>
        public delegate void BeforeCheckedChangedEventHandler(FlatCheckBox sender, out bool accept);

        /// <summary>
        /// Diameter of each end circle. The track is twice this wide.
        /// </summary>
        private int _switchHeight = 16;

        /// <summary>Returns or defines the height of the switch</summary>
        [Category("Solvator")]
        public int SwitchHeight
        {
            get { return _switchHeight; }
            set
            {
                _switchHeight = value;
                CalcGeometry();
                Invalidate();
            }
        }

        private GraphicsPath _checkPath = new GraphicsPath();
        private Rectangle _onRect;
        private Rectangle _offRect;
        private Rectangle _textRect;
        private StringFormat _sf = new StringFormat();

        private Color _colorON = Color.FromArgb(0x86, 0x96, 0);
        private Color _colorOFF = Color.FromArgb(0, 0x36, 0x42);
        private Color _colorSwitch = Color.FromArgb(0xef, 0xe7, 0xd4);
        private Color _colorSwitchText = Color.FromArgb(0xef, 0xe7, 0xd4);

        /// <summary>Returns or defines the color of state ON</summary>
        [Category("Solvator")]
        [Editor(typeof(NiceColorPaletteEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public Color ColorON
        {
            get { return _colorON; }
            set
            {
                _colorON = value;
                Invalidate();
            }
        }

        /// <summary>Returns or defines the color of state OFF</summary>
        [Category("Solvator")]
        [Editor(typeof(NiceColorPaletteEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public Color ColorOFF
        {
            get { return _colorOFF; }
            set
            {
                _colorOFF = value;
                Invalidate();
            }
        }

        /// <summary>Returns or defines the color of the switch plug</summary>
        [Category("Solvator")]
        [Editor(typeof(NiceColorPaletteEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public Color ColorSwitch
        {
            get { return _colorSwitch; }
            set
            {
                _colorSwitch = value;
                Invalidate();
            }
        }

        /// <summary>Returns or defines the color of the switch plug text</summary>
        [Category("Solvator")]
        [Editor(typeof(NiceColorPaletteEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public Color ColorSwitchText
        {
            get { return _colorSwitchText; }
            set
            {
                _colorSwitchText = value;
                Invalidate();
            }
        }

        /// <summary>
        /// The caption is drawn with ColorSwitchText, not with ForeColor.
        /// </summary>
        [Category("Solvator")]
        [Editor(typeof(NiceColorPaletteEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public override Color ForeColor
        {
            get { return base.ForeColor; }
            set { base.ForeColor = value; }
        }

        [Category("Solvator")]
        [Editor(typeof(NiceColorPaletteEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public override Color BackColor
        {
            get { return base.BackColor; }
            set { base.BackColor = value; }
        }

        private bool _checked = false;

        /// <summary>Returns or defines the state of the switch.
        /// true is represented by the color ON, false is represented by the color OFF.</summary>
        [Category("Solvator")]
        public bool Checked
        {
            get { return _checked; }
            set
            {
                // Raises the event and repaints even when the value is unchanged. Setting it from
                // code bypasses BeforeCheckedChangedEvent.
                _checked = value;
                CheckedChangedEvent?.Invoke(this, value);
                Invalidate();
            }
        }

        /// <summary>Fazilities interaction with Control by triggering an 
        /// event when the Checked-property is changed within the control.</summary>
        [Category("Solvator")]
        public event CheckedChanagedEventHandler CheckedChangedEvent = null;

        [Category("Solvator")]
        public event BeforeCheckedChangedEventHandler BeforeCheckedChangedEvent = null;

        /// <summary>default constructor</summary>
        public FlatCheckBox()
        {
            _sf.Alignment = StringAlignment.Near;
            _sf.LineAlignment = StringAlignment.Center;
        }

        #region Designer Code

        void InitializeComponent()
        {
            //
            // FlatCheckBox
            //
            this.SuspendLayout();
			this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 21F);
            this.Name = "FlatCheckBox";
			this.Size = new System.Drawing.Size(275, 42);
            this.ResumeLayout(false);
        }

        #endregion

        [Category("Solvator")]
        [Browsable(true)]
        [Bindable(true)]
        [DefaultValue("")]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public virtual string Text 
        {
            // Stored separately from Control.Text. Setting it only repaints.
            get
            {
                return this.m_text;
            }
            set
            {
                this.m_text = value;
                this.Invalidate();
            }
        }

        protected string m_text = "";

        protected override void CalcGeometry()
        {
            base.CalcGeometry();
            _checkPath?.Dispose();
            _checkPath = new GraphicsPath();
            // Centers the switch vertically and is clamped to 0 when the control is shorter than
            // the switch. Height 42 with switch 16 and no padding gives 13.
            int vOffset = Math.Max(0, (Height - _switchHeight - Padding.Vertical) / 2);
            _offRect = new Rectangle(Padding.Left, vOffset, _switchHeight, _switchHeight);
            _onRect = new Rectangle(Padding.Left + _switchHeight, vOffset, _switchHeight, _switchHeight);
            // The caption starts 5 px right of the ON circle and takes the remaining width.
            _textRect = new Rectangle(_onRect.Right + 5, 0, Width - _onRect.Right - 5, Height);
            // The left half-circle (90 to 270 degrees) and the right half-circle (-90 to 90) close
            // into a capsule spanning both rects.
            _checkPath.AddArc(_offRect, 90, 180);
            _checkPath.AddArc(_onRect, -90, 180);
            _checkPath.CloseFigure();
        }

        /// <summary>checks whether the mouse was clicked on the switch
        /// and triggers toggling of the Checked-property</summary>
        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            // Only a double click inside either circle toggles. Clicks on the caption are ignored.
            if (_onRect.Contains(e.Location) || _offRect.Contains(e.Location))
            {
                // Stays true when no handler is attached.
                bool accept = true;
                BeforeCheckedChangedEvent?.Invoke(this, out accept);
                if (accept) Checked = !Checked;
            }
            base.OnMouseDoubleClick(e);
        }

        /// <summary>overloaded paint method</summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            using (Pen borderPen = new Pen((Checked ? _colorON : _colorOFF), 1.0f))
            {
                using (SolidBrush backgroundBrush = new SolidBrush((Checked ? _colorON : _colorOFF)))
                {
                    using (SolidBrush switchPlugBrush = new SolidBrush(_colorSwitch))
                    {
                        using (SolidBrush switchTextBrush = new SolidBrush(_colorSwitchText))
                        {
                            // The track is filled before the plug so the plug sits on top, and the
                            // outline is drawn last.
                            g.FillPath(backgroundBrush, _checkPath);
                            g.FillEllipse(switchPlugBrush, (Checked ? _onRect : _offRect));
                            g.DrawEllipse(borderPen, (Checked ? _onRect : _offRect));
                            g.DrawPath(borderPen, _checkPath);
                            g.DrawString(Text, this.Font, switchTextBrush, _textRect, _sf);
                        }
                    }
                }
            }
        }
    }
}
