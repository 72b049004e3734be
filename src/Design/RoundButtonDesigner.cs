/*
 * Design-time support for the round button. Initialize lays an adorner with a ButtonGlyph over the
 * control so a click in the designer can toggle Checked. ActionLists builds the smart-tag panel
 * once on first request and then reuses it, and Dispose takes the adorner off the behavior
 * service.
 */
#region Using Directives
using System.Drawing.Design;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Windows.Forms.Design.Behavior;
using System.Security.Permissions;
using Solvator.Controls.Roundable;
#endregion

namespace Solvator.Controls.Design
{
    /// <summary>
    /// Designer class for the <see cref="RoundButton"/> control.
    /// </summary>
    [PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
    public class RoundButtonDesigner : ControlDesigner
    {
        private DesignerActionListCollection _actionLists;
        private Adorner myAdorner;
        private ButtonGlyph myGlyph = null;

        public override void Initialize(System.ComponentModel.IComponent component)
        {
            base.Initialize(component);
            myAdorner = new Adorner();
            BehaviorService.Adorners.Add(myAdorner);

            // The direct cast requires the control to be a RoundButton; the callback captures bt
            // and reads CheckEnable at click time, not when Initialize runs.
            RoundButton bt = (RoundButton)Control;
            myGlyph = new ButtonGlyph(BehaviorService, Control);

            myGlyph.Callback = () =>
            {
                // With CheckEnable false the click leaves Checked unchanged, but it still selects
                // the control.
                if (bt.CheckEnable)
                    bt.Checked = !bt.Checked;
            };

            myAdorner.Glyphs.Add(myGlyph);
        }

        protected override void Dispose(bool disposing)
        {
            // The adorner holds the glyph, which holds the control; both leave with the designer.
            if (disposing && myAdorner != null)
                BehaviorService?.Adorners.Remove(myAdorner);
            base.Dispose(disposing);
        }
  
        public override DesignerActionListCollection ActionLists
        {
            get
            {
                if (_actionLists == null)
                {
                    _actionLists = new DesignerActionListCollection();
                    RoundButtonActionList dal = new RoundButtonActionList(Component);
                    _actionLists.Add(dal);
                }
                return _actionLists;
            }
        }
    }
}
