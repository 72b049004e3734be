#region Using Directives
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Windows.Forms.Design.Behavior;
using System.Security.Permissions;
#endregion


namespace Solvator.Controls.Design
{
    /// <summary>
    /// Designer class for the <see cref="FlatContainer"/> control.
    /// </summary>
    /// <remarks>Setting the <b>Visible</b> property back and forth between <b>True</b> and <b>False</b>
    /// repairs the positioning of child controls when using <b>AutoSize</b> and <b>AutoSizeMode</b>.</remarks>
    [PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
    public class FlatContainerDesigner : ParentControlDesigner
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
                    FlatContainerActionList dal = new FlatContainerActionList(Component);
                    _actionLists.Add(dal);
                }
                return _actionLists;
            }
        }
    
    }
}
