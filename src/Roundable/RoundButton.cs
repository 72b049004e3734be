/*
 * A rounded button built on RoundLabel that switches CurrentState between normal, hover, pressed
 * and checked looks in response to mouse events on its content rectangle. With CheckEnable off it
 * acts as a push button and raises its own Click on a mouse release inside the content. With
 * CheckEnable on, a release sets or toggles Checked and raises CheckedChanged. Setting Checked to
 * true clears Checked on every sibling RoundButton in the same parent that has IsExclusive set,
 * and shows ControlToBringToFront, so a group of exclusive buttons can switch between panels.
 */
using Solvator.Controls.Design;
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Design;

namespace Solvator.Controls.Roundable
{
    [ToolboxItem(true)]
    [DefaultEvent("Click")]
    [Designer(typeof(RoundButtonDesigner))]
    public class RoundButton : RoundLabel
    {
        bool m_checked = false;
        /// <summary>
        /// Backing field for CheckEnable; it is false by default, so a new button behaves as a push
        /// button and Checked stays false.
        /// </summary>
        bool m_checkEnable = false;

        [Category("Solvator")]
        [Browsable(true)]
        public bool CheckEnable { get => m_checkEnable; 
            set {
                m_checkEnable = value;
                // This goes through the Checked setter after m_checkEnable is already false, so it
                // only resets m_checked and leaves CurrentState and ControlToBringToFront as they
                // were.
                if (value == false)
                {
                    Checked = false;
                }
            } }
   
        [Category("Solvator")]
        [Browsable(true)]
        public bool Checked
        {
            get => m_checked;
            set
            {
                // Without CheckEnable every assignment is forced to false, so setting Checked to
                // true on a push button has no effect.
                if (CheckEnable)
                {
                    m_checked = value;
                    CurrentState = value ? State.Checked : State.Normal;
                    // Only controls in the same Parent.Controls are scanned, and only those marked
                    // IsExclusive are cleared; this button need not be exclusive itself. Each
                    // sibling is cleared through its own setter with false, so the scan does not
                    // cascade.
                    if (m_checked && Parent != null)
                    {
                        foreach (var rbtn in Parent.Controls)
                        {
                            var rb = rbtn as RoundButton;
                            if (rb == null) continue;
                            if (rb == this) continue;
                            if (rb.IsExclusive) rb.Checked = false;
                        }
                    }
                    // The linked control is visible while this button is checked and hidden when
                    // it is unchecked, including when a sibling's check clears this one.
                    if (ControlToBringToFront != null)
                    {
                        ControlToBringToFront.Visible = m_checked;
                        if (m_checked)
                        {
                            ControlToBringToFront.BringToFront();
                        }
                    } 
                }
                else m_checked = false;
            }
        }
        /// <summary>
        /// These overrides only re-expose base properties under the Solvator category, some with
        /// the palette editor; they add no behaviour of their own.
        /// </summary>
        [Category("Solvator")]
        [Browsable(true)]
        [Editor(typeof(NiceColorPaletteEditor), typeof(UITypeEditor))]
        public override Color TagColor { get => base.TagColor; set => base.TagColor = value; }

        [Category("Solvator")]
        [Browsable(true)]
        public override bool TagVisible { get => base.TagVisible; set => base.TagVisible = value; }

        [Category("Solvator")]
        [Browsable(true)]
        public override TagLocation TagLocation { get => base.TagLocation; set => base.TagLocation = value; }

        [Category("Solvator")]
        [Browsable(true)]
        public override int TagWidth { get => base.TagWidth; set => base.TagWidth = value; }

        [Category("Solvator")]
        [Browsable(true)]
        public override int TagOffset { get => base.TagOffset; set => base.TagOffset = value; }

        /// <summary>
        /// The tag counts as shown only when TagVisible and Checked are both true.
        /// </summary>
        protected override bool ShowTag { get => TagVisible && Checked; }

        [Category("Solvator")]
        [Browsable(true)]
        public override Image Icon { get => base.Icon; set => base.Icon = value; }

        [Category("Solvator")]
        [Browsable(true)]
        public override int IconSize { get => base.IconSize; set => base.IconSize = value; }

        [Category("Solvator")]
        [Browsable(true)]
        public override bool IconVisible { get => base.IconVisible; set => base.IconVisible = value; }

        [Category("Solvator")]
        [Browsable(true)]
        public override float IconPortion { get => base.IconPortion; set => base.IconPortion = value; }

        [Category("Solvator")]
        [Browsable(true)]
        [Editor(typeof(NiceColorPaletteEditor), typeof(UITypeEditor))]
        public override Color ForeColorChecked { get => base.ForeColorChecked; set => base.ForeColorChecked = value; }

        [Category("Solvator")]
        [Browsable(true)]
        [Editor(typeof(NiceColorPaletteEditor), typeof(UITypeEditor))]
        public override Color ForeColorMouseOver { get => base.ForeColorMouseOver; set => base.ForeColorMouseOver = value; }

        [Category("Solvator")]
        [Browsable(true)]
        [Editor(typeof(NiceColorPaletteEditor), typeof(UITypeEditor))]
        public override Color ForeColorMouseDown { get => base.ForeColorMouseDown; set => base.ForeColorMouseDown = value; }

        [Category("Solvator")]
        [Browsable(true)]
        [Editor(typeof(NiceColorPaletteEditor), typeof(UITypeEditor))]
        public override Color ContentBackColorChecked { get => base.ContentBackColorChecked; set => base.ContentBackColorChecked = value; }

        [Category("Solvator")]
        [Browsable(true)]
        [Editor(typeof(NiceColorPaletteEditor), typeof(UITypeEditor))]
        public override Color ContentBackColorMouseDown { get => base.ContentBackColorMouseDown; set => base.ContentBackColorMouseDown = value; }

        [Category("Solvator")]
        [Browsable(true)]
        [Editor(typeof(NiceColorPaletteEditor), typeof(UITypeEditor))]
        public override Color ContentBackColorMouseOver { get => base.ContentBackColorMouseOver; set => base.ContentBackColorMouseOver = value; }

        public RoundButton()
        {
            // Standard click handling is switched off, so the Click event declared below is raised
            // only from RoundButton_MouseUp, and only when the release lands inside the content
            // rectangle.
            this.SetStyle(ControlStyles.StandardDoubleClick, false);
            this.SetStyle(ControlStyles.StandardClick, false);
            MouseDown += RoundButton_MouseDown;
            MouseUp += RoundButton_MouseUp;
            MouseEnter += RoundButton_MouseEnter;
            MouseLeave += RoundButton_MouseLeave;
        }

        private void RoundButton_MouseLeave(object sender, EventArgs e)
        {
            // Leaving the button restores the resting look, checked or normal, replacing any hover
            // or pressed look.
            if (Checked) CurrentState = State.Checked; else CurrentState = State.Normal;
        }

        private void RoundButton_MouseEnter(object sender, EventArgs e)
        {
            // A checked button keeps its checked look on hover, and a checkable button gets no
            // hover look at all; only push buttons show MouseOver.
            if (Checked) return;
            if (!CheckEnable) CurrentState = State.MouseOver;
        }

        /// <summary>
        /// The control shown and brought to front while this button is checked and hidden when it
        /// is unchecked; null turns this off.
        /// </summary>
        [Category("Solvator")]
        public Control ControlToBringToFront { get; set; } = null;

        /// <summary>
        /// When true, this button is cleared whenever a sibling becomes checked, and clicking it
        /// can only check it, never uncheck it.
        /// </summary>
        [Category("Solvator"), Browsable(true)]
        public bool IsExclusive { get; set; } = false;

        [Category("Solvator")]
        public event EventHandler CheckedChanged = null;

        /// <summary>
        /// Hides Control.Click and is raised with null event arguments, so handlers must not read
        /// e.
        /// </summary>
        [Category("Solvator"), Browsable(true)]
        public new event EventHandler Click = null;

        private void RoundButton_MouseUp(object sender, MouseEventArgs e)
        {
            // A release outside m_rectContent does nothing, so a press dragged off the content
            // neither clicks nor toggles, and the pressed look stays until the mouse leaves.
            if (m_rectContent.Contains(e.Location))
            {
                if (CheckEnable)
                {
                    // Clicking an already checked exclusive button sets Checked to true again and
                    // still raises CheckedChanged; a non-exclusive button toggles.
                    if (IsExclusive) Checked = true;
                    else Checked = !Checked;
                    CheckedChanged?.Invoke(this, new EventArgs());
                }
                else
                {
                    // The pointer is still over the button after the release, so the pressed look
                    // returns to the hover look.
                    CurrentState = State.MouseOver;
                    Click?.Invoke(this, null);
                }
            }
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            // Disabling the button drops any hover or pressed look; a checked button keeps its
            // checked look.
            if (!Enabled) CurrentState = Checked ? State.Checked : State.Normal;
            base.OnEnabledChanged(e);
        }

        private void RoundButton_MouseDown(object sender, MouseEventArgs e)
        {
            // Only a press inside the content rectangle shows the pressed look.
            if (m_rectContent.Contains(e.Location))
            {
                CurrentState = State.MouseDown;
            }
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // RoundButton
            // 
            BorderRadius = 5;
            Name = "RoundButton";
            Size = new Size(100, 37);
            ResumeLayout(false);
        }
    }
}
