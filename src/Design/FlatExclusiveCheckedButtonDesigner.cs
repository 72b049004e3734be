/*
 * Gives the exclusive checked button a design-time click target: Initialize registers an adorner
 * holding a ButtonGlyph over the control, and Dispose removes that adorner again.
 */
using System.Windows.Forms.Design;
using System.Windows.Forms.Design.Behavior;
using System.Security.Permissions;


namespace Solvator.Controls.Design
{
    /// <summary>
    /// Designer class for the <see cref="FlatExclusiveCheckedButton"/> control.
    /// </summary>
    [PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
    public class FlatExclusiveCheckedButtonDesigner : FlatControlDesigner
    {
        private Adorner myAdorner;
        private ButtonGlyph myGlyph = null;

        public override void Initialize(System.ComponentModel.IComponent component)
        {
            base.Initialize(component);
            myAdorner = new Adorner();
            BehaviorService.Adorners.Add(myAdorner);

            myGlyph = new ButtonGlyph(BehaviorService, Control);

            // A click only ever checks: an unchecked button becomes checked, and a click on a
            // checked one changes nothing, since Checked is never set to false here.
            myGlyph.Callback = () =>
            {
                var c = Control as FlatExclusiveCheckedButton;
                if (!c.Checked)
                    c.Checked = true;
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

    }

}
