using System.ComponentModel;
using System.Windows.Forms;

namespace Solvator.Controls
{
    /// <summary>
    /// A panel that takes its back and fore colours from a FlatTheme.
    /// </summary>
    public class FlatPanel : Panel, IThemed
    {
        private FlatTheme _theme;

        [Category("Solvator")]
        public FlatTheme Theme
        {
            get => _theme;
            set
            {
                // The handler leaves the previous theme, so only the current one applies.
                if (_theme != null) _theme.PropertyChanged -= Theme_PropertyChanged;
                _theme = value;
                // A null theme is stored but not applied.
                if (_theme == null) return;

                _theme.PropertyChanged += Theme_PropertyChanged;
                ApplyTheme();
            }
        }

        private void Theme_PropertyChanged(object sender, PropertyChangedEventArgs e) => ApplyTheme();

        public void ApplyTheme()
        {
            BackColor = _theme.BackColor;
            ForeColor = _theme.ForeColor;
        }
    }
}
