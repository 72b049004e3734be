using System;

namespace Solvator.Controls
{
    /// <summary>
    /// A toggle that keeps its form on top of other windows while checked.
    /// </summary>
    public class TopMostChecker : FlatCheckedButton
    {
        protected override void OnCheckedChanged(EventArgs e)
        {
            var f = FindForm();
            if (f != null) f.TopMost = Checked;
            base.OnCheckedChanged(e);
        }
    }
}
