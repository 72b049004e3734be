namespace Solvator.Controls
{
    using System.ComponentModel;

    /// <summary>
    /// Defines the <see cref="IThemed" />
    /// </summary>
    public interface IThemed
    {
        /// <summary>
        /// Gets or sets the Theme
        /// </summary>
        [Category("Solvator")]
        FlatTheme Theme { get; set; }

        /// <summary>
        /// The ApplyTheme
        /// </summary>
        [Category("Solvator")]
        void ApplyTheme();
    }
}
