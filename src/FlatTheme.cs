/*
 * Holds the colours, border sizes and palette that themed controls copy, as plain fields behind
 * properties. Every setter goes through Set, which stores the value and raises PropertyChanged
 * with the property's name. FlatPanel and RoundLabel subscribe in their Theme setters and copy the
 * whole theme again on any change, whichever property it names. Deriving from Component lets the
 * designer place a theme on a form and share it among controls.
 */
using Solvator.Controls.Design;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Runtime.CompilerServices;

namespace Solvator.Controls
{
    /// <summary>
    /// A set of colours and border settings that IThemed controls copy. Each change raises
    /// PropertyChanged, so the controls that use the theme can apply it again.
    /// </summary>
    public class FlatTheme : Component, INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public FlatTheme()
        {
        }

        /// <summary>
        /// Adding the theme to a container ties its disposal to that container's. A null container
        /// is skipped.
        /// </summary>
        public FlatTheme(IContainer container)
        {
            container?.Add(this);
        }

        /// <summary>
        /// The defaults are a transparent back colour, no border thickness and a 3-pixel radius,
        /// which RoundLabel copies; FlatPanel copies only BackColor and ForeColor.
        /// </summary>
        Color _backColor = Color.Transparent;
        Color _foreColor = Color.FromArgb(145, 161, 161);
        Color _borderColor = Color.FromArgb(85, 110, 118);
        int _borderRadius = 3;
        int _borderThickness = 0;
        Color _contentBackColor = Color.FromArgb(0, 44, 55);
        Color _contentBackColorChecked = Color.FromArgb(0, 77, 88);
        Color _contentBackColorMouseDown = Color.FromArgb(0, 44, 55);
        Color _contentBackColorMouseOver = Color.FromArgb(0, 99, 110);
        Color _foreColorChecked = Color.FromArgb(0, 44, 55);
        Color _foreColorMouseDown = Color.FromArgb(145, 161, 161);
        Color _foreColorMouseOver = Color.FromArgb(145, 161, 161);
        Color _progressBackColor = Color.FromArgb(0, 55, 66);
        Color _progressForeColor = Color.FromArgb(134, 150, 0);
        /// <summary>
        /// Each theme gets its own palette instance. NiceColorPaletteEditor offers it for this
        /// theme's colours and for controls whose Theme is this one.
        /// </summary>
        ColorPalette _palette = new SolarizedColorPalette();

        /// <summary>
        /// NiceColorPaletteEditor finds this object as the edited instance, so its drop-down lists
        /// this theme's Palette rather than the default one.
        /// </summary>
        [Category("Solvator"), Editor(typeof(NiceColorPaletteEditor), typeof(UITypeEditor))]
        public Color BackColor { get => _backColor; set => Set(ref _backColor, value); }

        [Category("Solvator"), Editor(typeof(NiceColorPaletteEditor), typeof(UITypeEditor))]
        public Color ForeColor { get => _foreColor; set => Set(ref _foreColor, value); }

        [Category("Solvator"), Editor(typeof(NiceColorPaletteEditor), typeof(UITypeEditor))]
        public Color BorderColor { get => _borderColor; set => Set(ref _borderColor, value); }

        /// <summary>
        /// No range is checked here; the value reaches the controls as it is.
        /// </summary>
        [Category("Solvator")]
        public int BorderRadius { get => _borderRadius; set => Set(ref _borderRadius, value); }

        [Category("Solvator")]
        public int BorderThickness { get => _borderThickness; set => Set(ref _borderThickness, value); }

        [Category("Solvator"), Editor(typeof(NiceColorPaletteEditor), typeof(UITypeEditor))]
        public Color ContentBackColor { get => _contentBackColor; set => Set(ref _contentBackColor, value); }

        [Category("Solvator"), Editor(typeof(NiceColorPaletteEditor), typeof(UITypeEditor))]
        public Color ContentBackColorChecked { get => _contentBackColorChecked; set => Set(ref _contentBackColorChecked, value); }

        [Category("Solvator"), Editor(typeof(NiceColorPaletteEditor), typeof(UITypeEditor))]
        public Color ContentBackColorMouseDown { get => _contentBackColorMouseDown; set => Set(ref _contentBackColorMouseDown, value); }

        [Category("Solvator"), Editor(typeof(NiceColorPaletteEditor), typeof(UITypeEditor))]
        public Color ContentBackColorMouseOver { get => _contentBackColorMouseOver; set => Set(ref _contentBackColorMouseOver, value); }

        [Category("Solvator"), Editor(typeof(NiceColorPaletteEditor), typeof(UITypeEditor))]
        public Color ForeColorChecked { get => _foreColorChecked; set => Set(ref _foreColorChecked, value); }

        [Category("Solvator"), Editor(typeof(NiceColorPaletteEditor), typeof(UITypeEditor))]
        public Color ForeColorMouseDown { get => _foreColorMouseDown; set => Set(ref _foreColorMouseDown, value); }

        [Category("Solvator"), Editor(typeof(NiceColorPaletteEditor), typeof(UITypeEditor))]
        public Color ForeColorMouseOver { get => _foreColorMouseOver; set => Set(ref _foreColorMouseOver, value); }

        [Category("Solvator"), Editor(typeof(NiceColorPaletteEditor), typeof(UITypeEditor))]
        public Color ProgressBackColor { get => _progressBackColor; set => Set(ref _progressBackColor, value); }

        [Category("Solvator"), Editor(typeof(NiceColorPaletteEditor), typeof(UITypeEditor))]
        public Color ProgressForeColor { get => _progressForeColor; set => Set(ref _progressForeColor, value); }

        /// <summary>
        /// The colours the palette editor offers for this theme's properties.
        /// </summary>
        [Category("Solvator")]
        public ColorPalette Palette { get => _palette; set => Set(ref _palette, value); }

        /// <summary>
        /// There is no equality check, so assigning the value already held still raises
        /// PropertyChanged and makes each subscriber reapply. CallerMemberName fills name, so a
        /// call from the BackColor setter reports "BackColor".
        /// </summary>
        void Set<T>(ref T field, T value, [CallerMemberName] string name = null)
        {
            field = value;
            // With no subscribers the event is null and nothing is raised.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }
    }
}
