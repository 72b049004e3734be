using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;


namespace Solvator.Controls.Design
{
    /// <summary>
    /// Smart-tag panel for a FlatContainer. Each property writes straight through to the control,
    /// so edits in the panel change the control itself.
    /// </summary>
    public class FlatContainerActionList : DesignerActionList
    {
        private Control _control;
        DesignerActionUIService designerActionUISvc = null;

        public FlatContainerActionList(IComponent component) : base(component)
        {
            // _control is null when the component is not a Control, and every property below then
            // throws.
            _control = component as Control; ;
            designerActionUISvc = GetService(typeof(DesignerActionUIService)) as DesignerActionUIService;
        }

        public string Name
        {
            get { return _control.Name; }
            set { _control.Name = value; }
        }

        public DockStyle Dock
        {
            get { return _control.Dock; }
            set { _control.Dock = value; }
        }

        public AnchorStyles Anchor
        {
            get { return _control.Anchor; }
            set { _control.Anchor = value; }
        }

        public Size Size
        {
            get { return _control.Size; }
            set { _control.Size = value; }
        }

        public Padding Margin
        {
            get { return _control.Margin; }
            set { _control.Margin = value; }
        }

        public Padding Padding
        {
            get { return _control.Padding; }
            set { _control.Padding = value; }
        }


        /// <summary>
        /// Makes the smart-tag panel use NiceColorPaletteEditor to pick this colour.
        /// </summary>
        [Editor(typeof(NiceColorPaletteEditor), typeof(UITypeEditor))]
        public Color BackColor
        {
            get { return _control.BackColor; }
            set { _control.BackColor = value; }
        }

        [Editor(typeof(NiceColorPaletteEditor), typeof(UITypeEditor))]
        public Color ForeColor
        {
            get { return _control.ForeColor; }
            set { _control.ForeColor = value; }
        }


        /// <summary>
        /// BorderThickness and BorderColor work only when the control is a ButtonBase. They are not
        /// listed in GetSortedActionItems, so the panel does not show them.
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
            set { _control.Font = value; }
        }



        /// <summary>
        /// Each first argument must match a public property name on this class, and the second is
        /// the label. The panel shows items in this order. Name is not listed.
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
