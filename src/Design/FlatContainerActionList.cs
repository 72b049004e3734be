/*
 * Backs the smart-tag panel of a container control. Each property getter reads the control
 * directly, and most setters go through SetValue. GetSortedActionItems picks which properties
 * appear and in what order. The panel finds each listed property on this class by its name, so an
 * item name must match a public property here.
 */
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;


namespace Solvator.Controls.Design
{
    /// <summary>
    /// Smart-tag panel for a FlatContainer. Each property writes through to the control, so edits
    /// in the panel change the control itself.
    /// </summary>
    public class FlatContainerActionList : DesignerActionList
    {
        private Control _control;
        DesignerActionUIService designerActionUISvc = null;

        public FlatContainerActionList(IComponent component) : base(component)
        {
            _control = component as Control;
            designerActionUISvc = GetService(typeof(DesignerActionUIService)) as DesignerActionUIService;
        }

        /// <summary>
        /// Sets a property of the control through its descriptor, so the designer hears of the
        /// change: it marks the form dirty, can undo it and serialises the new value.
        /// </summary>
        private void SetValue(string name, object value)
        {
            // Each setter passes nameof of its own property, so every property name here must also
            // name a property of the control; the descriptor collection's indexer yields null for
            // a name it does not know.
            TypeDescriptor.GetProperties(_control)[name].SetValue(_control, value);
        }

        public string Name
        {
            get { return _control.Name; }
            set { SetValue(nameof(Name), value); }
        }

        public DockStyle Dock
        {
            get { return _control.Dock; }
            set { SetValue(nameof(Dock), value); }
        }

        public AnchorStyles Anchor
        {
            get { return _control.Anchor; }
            set { SetValue(nameof(Anchor), value); }
        }

        public Size Size
        {
            get { return _control.Size; }
            set { SetValue(nameof(Size), value); }
        }

        public Padding Margin
        {
            get { return _control.Margin; }
            set { SetValue(nameof(Margin), value); }
        }

        public Padding Padding
        {
            get { return _control.Padding; }
            set { SetValue(nameof(Padding), value); }
        }


        /// <summary>
        /// The panel edits this color through NiceColorPaletteEditor.
        /// </summary>
        [Editor(typeof(NiceColorPaletteEditor), typeof(UITypeEditor))]
        public Color BackColor
        {
            get { return _control.BackColor; }
            set { SetValue(nameof(BackColor), value); }
        }

        [Editor(typeof(NiceColorPaletteEditor), typeof(UITypeEditor))]
        public Color ForeColor
        {
            get { return _control.ForeColor; }
            set { SetValue(nameof(ForeColor), value); }
        }


        /// <summary>
        /// Unlike the properties above, this one and BorderColor change the control's
        /// FlatAppearance directly instead of through SetValue, and they apply only when the
        /// control is a ButtonBase.
        /// </summary>
        public int BorderThickness
        {
            get { return (_control as ButtonBase).FlatAppearance.BorderSize; }
            set { (_control as ButtonBase).FlatAppearance.BorderSize = value; }
        }

        [Editor(typeof(NiceColorPaletteEditor), typeof(UITypeEditor))]
        public Color BorderColor
        {
            get { return (_control as ButtonBase).FlatAppearance.BorderColor; }
            set { (_control as ButtonBase).FlatAppearance.BorderColor = value; }
        }

        public Font Font
        {
            get { return _control.Font; }
            set { SetValue(nameof(Font), value); }
        }



        /// <summary>
        /// Each item's first argument is the property name on this class and the second its label;
        /// the panel shows these eight in the order added, so Name, BorderThickness and BorderColor
        /// do not appear in it.
        /// </summary>
        public override DesignerActionItemCollection GetSortedActionItems()
        {
            var collection = new DesignerActionItemCollection();

            collection.Add(new DesignerActionPropertyItem("Font", "Font"));
            collection.Add(new DesignerActionPropertyItem("Dock", "Dock"));
            collection.Add(new DesignerActionPropertyItem("Anchor", "Anchors"));
            collection.Add(new DesignerActionPropertyItem("Size", "Size"));
            collection.Add(new DesignerActionPropertyItem("BackColor", "Back color"));
            collection.Add(new DesignerActionPropertyItem("ForeColor", "Fore color"));
            collection.Add(new DesignerActionPropertyItem("Padding", "Padding"));
            collection.Add(new DesignerActionPropertyItem("Margin", "Margin"));
            return collection;
        }
    }

}
