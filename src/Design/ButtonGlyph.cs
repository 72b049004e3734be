/*
 * Puts an invisible click target over a control on the design surface, so a click inside it runs a
 * callback and then selects the control. Bounds maps the control into adorner-window coordinates
 * on each query and insets it by the margin. GetHitTest claims only points inside that area, the
 * nested behavior acts on mouse-up, and Paint draws nothing.
 */
using System;
using System.Windows.Forms.Design.Behavior;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Drawing;

namespace Solvator.Controls.Design
{
    internal class ButtonGlyph : Glyph
    {

        private Control control;
        private BehaviorService behaviorSvc;

        /// <summary>
        /// Callback được gọi khi Radio hoặc Check button
        /// </summary>
        public Action Callback { get; set; }

        int margin = 5;

        /// <summary>
        /// The constructor always replaces the field's initial 5, so the inset is 8 pixels unless a
        /// caller passes another value.
        /// </summary>
        public ButtonGlyph(BehaviorService behaviorSvc, Control control, int margin = 8) : base(new ButtonBehavior())
        {
            this.behaviorSvc = behaviorSvc;
            this.control = control;
            this.margin = margin;
        }


        public override Rectangle Bounds
        {
            get
            {
                Point p = behaviorSvc.ControlToAdornerWindow(control);
                Size controlSize = control.Size;

                // Example: a 100 by 40 control at adorner point (10, 20) with margin 8 gives the
                // rectangle (18, 28, 84, 24).
                Rectangle r = new Rectangle(p.X + margin, p.Y + margin, controlSize.Width - 2 * margin, controlSize.Height - 2 * margin);
                return r;
            }
        }


        public override Cursor GetHitTest(Point p)
        {
            if (Bounds.Contains(p))
            {
                return Cursors.Hand;
            }
            return null;
        }


        public override void Paint(PaintEventArgs pe)
        { }

        private class ButtonBehavior : Behavior
        {
            public override bool OnMouseUp(Glyph g, MouseButtons button)
            {
                ButtonGlyph bg = (ButtonGlyph)(g);
                bg.Callback?.Invoke();

                ISelectionService selSvc = bg.control.Site.GetService(typeof(ISelectionService)) as ISelectionService;
                if (selSvc == null) return true;
                selSvc.SetSelectedComponents(new Control[] { bg.control });
                return true;
            }
        }

    }
}
