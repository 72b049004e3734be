using System.ComponentModel;

namespace Solvator.Controls {
    /// <summary>
    /// Interface to indicate that a control is themable
    /// </summary>
    public interface IFlatThemable {
        /// <summary>
        /// Gets or sets the theme of the control
        /// </summary>
        [Category("Solvator")]
        FlatTheme Theme { get; set; }

        /// <summary>
        /// If true, the parent's theme will be applied automatically to this control.
        /// </summary>
        [Category("Solvator")]
        bool AutoApply { get; set; }
    }
}
