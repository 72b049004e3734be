using System.ComponentModel;
using System.Drawing;

namespace Solvator.Controls.Roundable
{
    /// <summary>
    /// A rounded label that takes its colours and border from a FlatTheme.
    /// </summary>
    [ToolboxItem(true)]
    public class RoundLabel : RoundControlBase, IThemed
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

        /// <summary>
        /// Fills the state background, then draws the image, the tag, the icon and the text over it.
        /// </summary>
        protected override void DrawContent(Graphics g)
        {
            base.DrawContent(g);
            DrawImage(g);
            DrawTag(g);
            DrawIcon(g);
            DrawText(g);
        }

        public void ApplyTheme()
        {
            BeginUpdate();
            BackColor = _theme.BackColor;
            ForeColor = _theme.ForeColor;
            BorderColor = _theme.BorderColor;
            BorderRadius = _theme.BorderRadius;
            BorderThickness = _theme.BorderThickness;
            ContentBackColor = _theme.ContentBackColor;
            ContentBackColorChecked = _theme.ContentBackColorChecked;
            ContentBackColorMouseDown = _theme.ContentBackColorMouseDown;
            ContentBackColorMouseOver = _theme.ContentBackColorMouseOver;
            ForeColorChecked = _theme.ForeColorChecked;
            ForeColorMouseDown = _theme.ForeColorMouseDown;
            ForeColorMouseOver = _theme.ForeColorMouseOver;
            EndUpdate();
        }
    }
}
