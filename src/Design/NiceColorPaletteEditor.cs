/*
 * Lets a designer property grid pick a Color from a palette in a drop-down, and draws a swatch of
 * the current color beside the property. EditValue gets the editor service from the provider and
 * picks a palette based on the object being edited. It shows a ColorPalettePicker with that
 * palette and the current value, then returns the picker's SelectedColor as the new value.
 * PaintValue fills the swatch with the value as a Color.
 */
namespace Solvator.Controls.Design
{
    using System.Drawing;
    using System.Drawing.Design;
    using System.Windows.Forms.Design;
    using System.ComponentModel;
    using System;
    using System.Windows.Forms;
    using System.Security.Permissions;

    /// <summary>
    /// Defines the <see cref="NiceColorPaletteEditor" />
    /// </summary>
    [PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
    internal class NiceColorPaletteEditor : UITypeEditor
    {
        /// <summary>
        /// Defines the _editorService
        /// </summary>
        private IWindowsFormsEditorService _editorService;

        /// <summary>
        /// The GetEditStyle
        /// </summary>
        /// <param name="context">The context<see cref="ITypeDescriptorContext"/></param>
        /// <returns>The <see cref="UITypeEditorEditStyle"/></returns>
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            // DropDown makes the grid show an arrow button that calls EditValue.
            return UITypeEditorEditStyle.DropDown;
        }
        /// <summary>
        /// Defines the _defaultColorPalette
        /// </summary>
        private ColorPalette _defaultColorPalette = new SolarizedColorPalette();
        /// <summary>
        /// The EditValue
        /// </summary>
        /// <param name="context">The context<see cref="ITypeDescriptorContext"/></param>
        /// <param name="provider">The provider<see cref="IServiceProvider"/></param>
        /// <param name="value">The value<see cref="object"/></param>
        /// <returns>The <see cref="object"/></returns>
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // Without a provider or editor service no drop-down can be shown, so the value is
            // returned unchanged and the property keeps its color.
            if (provider == null)
            {
                return value;
            }

            // Replaced on every call and passed to the picker.
            _editorService = provider.GetService(typeof(IWindowsFormsEditorService)) as IWindowsFormsEditorService;

            if (_editorService == null)
            {
                return value;
            }

            // Palettes are tried in order: an edited FlatTheme uses its own Palette, then an
            // IThemed with a non-null Theme uses that theme's Palette, and anything else uses the
            // SolarizedColorPalette created with this editor.
            FlatTheme f = context.Instance as FlatTheme;            

            if (f != null)
            {
                var palette = f.Palette;

                ColorPalettePicker colorPicker = new ColorPalettePicker(_editorService, palette, value);
                // DropDownControl blocks until the drop-down closes, so SelectedColor is read only
                // after the user is done.
                _editorService.DropDownControl(colorPicker);

                return colorPicker.SelectedColor;
            }
            else
            {
                IThemed t = context.Instance as IThemed;

                if (t != null && t.Theme != null)
                {
                    var palette = t.Theme.Palette;

                    ColorPalettePicker colorPicker = new ColorPalettePicker(_editorService, palette, value);
                    _editorService.DropDownControl(colorPicker);

                    return colorPicker.SelectedColor;
                }
                else
                {
                    ColorPalettePicker colorPicker = new ColorPalettePicker(_editorService, _defaultColorPalette, value);
                    _editorService.DropDownControl(colorPicker);

                    return colorPicker.SelectedColor;
                }
            }
        }

        /// <summary>
        /// The GetPaintValueSupported
        /// </summary>
        /// <param name="context">The context<see cref="ITypeDescriptorContext"/></param>
        /// <returns>The <see cref="bool"/></returns>
        public override bool GetPaintValueSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        /// <summary>
        /// The PaintValue
        /// </summary>
        /// <param name="e">The e<see cref="PaintValueEventArgs"/></param>
        public override void PaintValue(PaintValueEventArgs e)
        {
            try
            {
                // Unboxing needs a Color; any other type or null throws, and the catch shows the
                // message in a box instead of letting painting fail.
                Color color = (Color)e.Value;

                using (var brush = new SolidBrush(color))
                    e.Graphics.FillRectangle(brush, e.Bounds);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
    }
}
