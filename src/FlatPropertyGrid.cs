/*
 * A PropertyGrid preset to a dark colour scheme in InitializeComponent. Seven colour properties
 * route through GetColor and SetColor. These use the calling property's name to reach the
 * PropertyGrid property of that name by reflection, or fall back to a private dictionary when the
 * running framework lacks that property.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Drawing;
using System.Windows.Forms;

namespace Solvator.Controls
{
    public class FlatPropertyGrid : PropertyGrid
    {
        public FlatPropertyGrid()
        {
            InitializeComponent();
        }

        // Mono's PropertyGrid lacks these colours of .NET Framework 4.7.1; each forwards to the
        // framework's own property where there is one, and is only kept here where there is not.
        [Category("Solvator")]
        public new Color CategorySplitterColor { get => GetColor(); set => SetColor(value); }
        [Category("Solvator")]
        public new Color CommandsBorderColor { get => GetColor(); set => SetColor(value); }
        [Category("Solvator")]
        public new Color DisabledItemForeColor { get => GetColor(); set => SetColor(value); }
        [Category("Solvator")]
        public new Color HelpBorderColor { get => GetColor(); set => SetColor(value); }
        [Category("Solvator")]
        public new Color SelectedItemWithFocusBackColor { get => GetColor(); set => SetColor(value); }
        [Category("Solvator")]
        public new Color SelectedItemWithFocusForeColor { get => GetColor(); set => SetColor(value); }
        [Category("Solvator")]
        public new Color ViewBorderColor { get => GetColor(); set => SetColor(value); }

        private readonly Dictionary<string, Color> _colors = new Dictionary<string, Color>();

        /// <summary>
        /// CallerMemberName supplies the property's name, for example ViewBorderColor. Without a
        /// framework property, a colour that was never set reads as Color.Empty.
        /// </summary>
        private Color GetColor([CallerMemberName] string name = null)
        {
            var p = typeof(PropertyGrid).GetProperty(name);
            if (p != null) return (Color)p.GetValue(this);
            return _colors.TryGetValue(name, out var c) ? c : Color.Empty;
        }

        private void SetColor(Color value, [CallerMemberName] string name = null)
        {
            // The lookup is on PropertyGrid itself, so it finds the framework property rather than
            // the hiding one declared here, and does not recurse.
            var p = typeof(PropertyGrid).GetProperty(name);
            if (p != null) p.SetValue(this, value);
            else _colors[name] = value;
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Runs from the constructor, so the assignments to the seven routed properties already go
        /// through SetColor.
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();
            this.BackColor = Color.FromArgb(0, 33, 44);
            CategoryForeColor = Color.FromArgb(0, 142, 212);
            CategorySplitterColor = Color.FromArgb(0, 44, 55);
            CommandsActiveLinkColor = Color.FromArgb(229, 59, 39);
            CommandsBorderColor = Color.FromArgb(0, 33, 44);
            CommandsForeColor = Color.FromArgb(239, 231, 212);
            CommandsLinkColor = Color.FromArgb(0, 142, 212);
            DisabledItemForeColor = Color.FromArgb(85, 110, 118);
            Font = new Font("Segoe UI", 12F);
            HelpBackColor = Color.FromArgb(0, 44, 55);
            HelpBorderColor = Color.FromArgb(0, 44, 55);
            HelpForeColor = Color.FromArgb(145, 161, 161);
            LineColor = Color.FromArgb(0, 54, 66);
            Margin = new Padding(4, 5, 4, 5);
            SelectedItemWithFocusBackColor = Color.FromArgb(85, 110, 118);
            SelectedItemWithFocusForeColor = Color.FromArgb(0, 33, 44);
            Size = new Size(472, 354);
            ToolbarVisible = false;
            ViewBackColor = Color.FromArgb(0, 33, 44);
            ViewBorderColor = Color.FromArgb(0, 33, 44);
            ViewForeColor = Color.FromArgb(239, 231, 212);
            ResumeLayout(false);
        }
    }
}
