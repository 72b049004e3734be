using System.ComponentModel.Design;
using System.Security.Permissions;
using System.Windows.Forms.Design;

namespace Solvator.Controls.Design
{
    /// <summary>
    /// Designer of the flat controls: its smart-tag panel holds a <see cref="FlatControlActionList"/>.
    /// </summary>
    [PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
    public class FlatControlDesigner : ControlDesigner
    {
        private DesignerActionListCollection _actionLists;

        /// <summary>
        /// Built once and cached, so the smart-tag panel always gets the same list instance.
        /// </summary>
        public override DesignerActionListCollection ActionLists
        {
            get
            {
                if (_actionLists == null)
                {
                    _actionLists = new DesignerActionListCollection();
                    _actionLists.Add(new FlatControlActionList(Component));
                }
                return _actionLists;
            }
        }
    }
}
