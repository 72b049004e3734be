/*
 * Builds the smart-tag panel that the Windows Forms designer shows for a control, exposing a fixed
 * set of wrapper properties that read from the control and write back by name.
 * GetSortedActionItems decides which wrappers appear: layout items and Font always, others only
 * when IsEditable finds a matching property on the control or when the control is of a known type.
 * Most wrapper getters branch on the control's type (ButtonBase, Label, RoundControlBase or the
 * two checked button types) and fall back to a default. Most setters pass a property name to
 * SetValue. The control and its list of public properties are captured once in the constructor and
 * shared by every member that follows.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Reflection;
using System.Windows.Forms;
using System.Drawing;
using System.Linq;
using Solvator.Controls.Roundable;

namespace Solvator.Controls.Design
{
    /// <summary>
    /// Flat control action list
    /// </summary>
    public class FlatControlActionList : DesignerActionList
    {     
        /// <summary>
        /// The component this panel edits, cast once in the constructor; every wrapper getter reads
        /// from it and SetValue writes to it.
        /// </summary>
        private Control _control = null;
        DesignerActionUIService designerActionUISvc = null;
        /// <summary>
        /// Public properties of the control's runtime type, gathered once so that IsEditable can
        /// search them by name on each call without reflecting again.
        /// </summary>
        private List<PropertyInfo> _props = new List<PropertyInfo>();

        /// <summary>
        /// The component must be a Control: the as-cast yields null for anything else, and the next
        /// line then throws before the list can be used.
        /// </summary>
        public FlatControlActionList(IComponent component) : base(component)
        {
            _control = component as Control;
            // GetType returns the runtime type, so properties that a subclass such as a round
            // control adds are found, not only those of Control.
            _props.AddRange(_control.GetType().GetProperties());

            this.designerActionUISvc = GetService(typeof(DesignerActionUIService)) as DesignerActionUIService;
        }

        #region Sub request through GUI

        /// <summary>
        /// The wrappers in this region are the members named by the DesignerActionPropertyItem
        /// entries in GetSortedActionItems, and the panel binds to them by name, so renaming one
        /// means changing the matching string there as well.
        /// </summary>
        public DockStyle Dock
        {
            get { return this._control.Dock; }
            // The name passed to SetValue is the control's own property name, which for most
            // wrappers matches the wrapper's name but differs for several colour and relation
            // wrappers below.
            set { SetValue("Dock", value); }
        }

        public AnchorStyles Anchor
        {
            get { return this._control.Anchor; }
            set { SetValue("Anchor", value); }
        }

        public Size Size
        {
            get { return this._control.Size; }
            set { SetValue("Size", value); }
        }

        public Padding Margin
        {
            get { return this._control.Margin; }
            set { SetValue("Margin", value); }
        }

        public Padding Padding
        {
            get { return this._control.Padding; }
            set { SetValue("Padding", value); }
        }

        /// <summary>
        /// Only buttons and labels have TextAlign, so any other control shows MiddleCenter in the
        /// panel and a new value is dropped instead of written.
        /// </summary>
        public ContentAlignment TextAlign
        {
            get
            {
                if (this._control is ButtonBase)
                    return (this._control as ButtonBase).TextAlign;
                else if (this._control is Label)
                    return (this._control as Label).TextAlign;

                return ContentAlignment.MiddleCenter;
            }
            set
            {
                if (this._control is ButtonBase || this._control is Label)
                    SetValue("TextAlign", value);
            }
        }

        /// <summary>
        /// Round controls join buttons and labels here; any other control reads as null and ignores
        /// writes.
        /// </summary>
        public Image Image
        {
            get
            {
                if (this._control is ButtonBase)
                    return (this._control as ButtonBase).Image;
                else if (this._control is Label)
                    return (this._control as Label).Image;
                else if (this._control is RoundControlBase)
                    return (this._control as RoundControlBase).Image;

                return null;
            }
            set
            {
                if (this._control is ButtonBase || this._control is Label || this._control is RoundControlBase)
                    SetValue("Image", value);
            }
        }

        /// <summary>
        /// Follows the TextAlign pattern: other controls read as MiddleCenter and writes are
        /// ignored.
        /// </summary>
        public ContentAlignment ImageAlign
        {
            get
            {
                if (this._control is ButtonBase)
                    return (this._control as ButtonBase).ImageAlign;
                else if (this._control is Label)
                    return (this._control as Label).ImageAlign;

                return ContentAlignment.MiddleCenter;
            }
            set
            {
                if (this._control is ButtonBase || this._control is Label)
                    SetValue("ImageAlign", value);
            }
        }

        /// <summary>
        /// One panel entry covers two differently named properties, ButtonBase.TextImageRelation
        /// and RoundControlBase.TextIconRelation, and a round control's value is returned as a
        /// TextImageRelation; other controls read as ImageBeforeText.
        /// </summary>
        public TextImageRelation TextImageRelation
        {
            get
            {
                if (this._control is ButtonBase)
                    return (this._control as ButtonBase).TextImageRelation;
                else if (this._control is RoundControlBase)
                    return (this._control as RoundControlBase).TextIconRelation;

                return TextImageRelation.ImageBeforeText;
            }
            set
            {
                // The setter chooses the descriptor name by type so that the value reaches
                // whichever of the two properties the control has; other controls ignore the
                // write.
                if (this._control is ButtonBase)
                    SetValue("TextImageRelation", value);
                else if (this._control is RoundControlBase)
                    SetValue("TextIconRelation", value);
            }
        }

        public string Text
        {
            // Goes through the RoundControlBase type so that a Text member it declares with new is
            // used instead of Control.Text. The descriptor that SetValue finds is the most derived
            // one, so writes reach the same member.
            get { return this._control is RoundControlBase ? (this._control as RoundControlBase).Text : this._control.Text; }
            set { SetValue("Text", value); }
        }

        public string Name
        {
            get { return this._control.Name; }
            set { SetValue("Name", value); }
        }

        [EditorAttribute(typeof(NiceColorPaletteEditor), typeof(UITypeEditor))]
        public Color BackColor
        {
            get { return this._control.BackColor; }
            set { SetValue("BackColor", value); }
        }

        [EditorAttribute(typeof(NiceColorPaletteEditor), typeof(UITypeEditor))]
        public Color ForeColor
        {
            get { return this._control.ForeColor; }
            set { SetValue("ForeColor", value); }
        }

        /// <summary>
        /// Reads through a direct cast, so the getter needs a RoundControlBase;
        /// GetSortedActionItems lists this item only when IsEditable finds ContentBackColor on the
        /// control.
        /// </summary>
        [EditorAttribute(typeof(NiceColorPaletteEditor), typeof(UITypeEditor))]
        public Color ContentBackColor
        {
            get { return (this._control as RoundControlBase).ContentBackColor; }
            set { SetValue("ContentBackColor", value); }
        }

        /// <summary>
        /// For a ButtonBase the value lives on FlatAppearance, which is not a property of the
        /// control itself, so no descriptor named MouseDownBackColor exists to look up. The setter
        /// therefore assigns it directly, while a round control gets it through SetValue under
        /// ContentBackColorMouseDown.
        /// </summary>
        [EditorAttribute(typeof(NiceColorPaletteEditor), typeof(UITypeEditor))]
        public Color MouseDownBackColor
        {
            get
            {
                if (this._control is ButtonBase)
                    return (this._control as ButtonBase).FlatAppearance.MouseDownBackColor;
                else if (this._control is RoundControlBase)
                    return (this._control as RoundControlBase).ContentBackColorMouseDown;

                // Transparent is what any control that is neither a button nor a round control
                // shows.
                return Color.Transparent;
            }
            set
            {
                if (this._control is ButtonBase)
                    (this._control as ButtonBase).FlatAppearance.MouseDownBackColor = value;
                else if (this._control is RoundControlBase)
                    SetValue("ContentBackColorMouseDown", value);
            }
        }

        /// <summary>
        /// Same split as MouseDownBackColor: FlatAppearance for a button, ContentBackColorMouseOver
        /// through SetValue for a round control.
        /// </summary>
        [EditorAttribute(typeof(NiceColorPaletteEditor), typeof(UITypeEditor))]
        public Color MouseOverBackColor
        {
            get
            {
                if (this._control is ButtonBase)
                    return (this._control as ButtonBase).FlatAppearance.MouseOverBackColor;
                else if (this._control is RoundControlBase)
                    return (this._control as RoundControlBase).ContentBackColorMouseOver;

                return Color.Transparent;
            }
            set
            {
                if (this._control is ButtonBase)
                    (this._control as ButtonBase).FlatAppearance.MouseOverBackColor = value;
                else if (this._control is RoundControlBase)
                    SetValue("ContentBackColorMouseOver", value);
            }
        }

        /// <summary>
        /// Round controls only; the panel lists it only when IsEditable finds ForeColorMouseOver.
        /// </summary>
        [EditorAttribute(typeof(NiceColorPaletteEditor), typeof(UITypeEditor))]
        public Color MouseOverForeColor
        {
            get { return (this._control as RoundControlBase).ForeColorMouseOver; }
            set { SetValue("ForeColorMouseOver", value); }
        }

        /// <summary>
        /// Round controls only; the panel lists it only when IsEditable finds ForeColorMouseDown.
        /// </summary>
        [EditorAttribute(typeof(NiceColorPaletteEditor), typeof(UITypeEditor))]
        public Color MouseDownForeColor
        {
            get { return (this._control as RoundControlBase).ForeColorMouseDown; }
            set { SetValue("ForeColorMouseDown", value); }
        }

        /// <summary>
        /// Uses the same FlatAppearance-or-round split, with ContentBackColorChecked as the round
        /// control's property name.
        /// </summary>
        [EditorAttribute(typeof(NiceColorPaletteEditor), typeof(UITypeEditor))]
        public Color CheckedBackColor
        {
            get
            {
                if (this._control is ButtonBase)
                    return (this._control as ButtonBase).FlatAppearance.CheckedBackColor;
                else if (this._control is RoundControlBase)
                    return (this._control as RoundControlBase).ContentBackColorChecked;
                return Color.Transparent;
            }
            set
            {
                if (this._control is ButtonBase)
                    (this._control as ButtonBase).FlatAppearance.CheckedBackColor = value;
                else if (this._control is RoundControlBase)
                    SetValue("ContentBackColorChecked", value);
            }
        }

        /// <summary>
        /// Round controls only, listed when IsEditable finds ForeColorChecked.
        /// </summary>
        [EditorAttribute(typeof(NiceColorPaletteEditor), typeof(UITypeEditor))]
        public Color CheckedForeColor
        {
            get { return (this._control as RoundControlBase).ForeColorChecked; }
            set { SetValue("ForeColorChecked", value); }
        }

        /// <summary>
        /// For a ButtonBase this maps to FlatAppearance.BorderSize, for a round control to its own
        /// BorderThickness, and any other control reads as 0.
        /// </summary>
        public int BorderThickness
        {
            get { return this._control is ButtonBase ? (this._control as ButtonBase).FlatAppearance.BorderSize :
                this._control is RoundControlBase ? (this._control as RoundControlBase).BorderThickness :
                0; }
            set
            {
                if (this._control is ButtonBase)
                    (this._control as ButtonBase).FlatAppearance.BorderSize = value;
                if (this._control is RoundControlBase)
                    SetValue("BorderThickness", value);
            }
        }

        /// <summary>
        /// Same split again: FlatAppearance.BorderColor for a button, the round control's
        /// BorderColor through SetValue, and Transparent for anything else.
        /// </summary>
        [EditorAttribute(typeof(NiceColorPaletteEditor), typeof(UITypeEditor))]
        public Color BorderColor
        {
            get
            {
                if (this._control is ButtonBase)
                    return (this._control as ButtonBase).FlatAppearance.BorderColor;
                else if (this._control is RoundControlBase)
                    return (this._control as RoundControlBase).BorderColor;
                return Color.Transparent;
            }
            set
            {
                if (this._control is ButtonBase)
                    (this._control as ButtonBase).FlatAppearance.BorderColor = value;
                else if (this._control is RoundControlBase)
                    SetValue("BorderColor", value);
            }
        }

        /// <summary>
        /// Every Control has AutoSize, but GetSortedActionItems lists it only for labels.
        /// </summary>
        public bool AutoSize
        {
            get { return this._control.AutoSize; }
            set { SetValue("AutoSize", value); }
        }

        /// <summary>
        /// Round controls only; the panel shows it when IsEditable finds ImageSizeMode.
        /// </summary>
        public SizeMode ImageSizeMode
        {
            get { return (this._control as RoundControlBase).ImageSizeMode; }
            set { SetValue("ImageSizeMode", value); }
        }

        public Font Font
        {
            get { return this._control.Font; }
            set { SetValue("Font", value); }
        }

        /// <summary>
        /// Decides whether the panel lists an item. A round control must mark the property with
        /// Browsable(true), so on a round control a property with no Browsable attribute at all is
        /// left out. Any other control needs only a public property of that name: a Button passes
        /// for Text but fails for ContentBackColor.
        /// </summary>
        private bool IsEditable(string propertyName)
        {
            if (_control is RoundControlBase)
            {
                // Contains relies on BrowsableAttribute equality, which compares the Browsable
                // flag, so any Browsable(true) attribute matches BrowsableAttribute.Yes.
                var filtered = _props.Where(p => p.Name == propertyName && p.IsDefined(typeof(BrowsableAttribute)) && p.GetCustomAttributes<BrowsableAttribute>().Contains(BrowsableAttribute.Yes));
                return filtered.Count() > 0;
            }
            else
            {
                var filtered = _props.Where(p => p.Name == propertyName);
                return filtered.Count() > 0;
            }
        }

        /// <summary>
        /// Sets a property of the control through its descriptor, so the designer hears of the
        /// change: it marks the form dirty, can undo it and serialises the new value.
        /// </summary>
        private void SetValue(string name, object value)
        {
            // The name must be present in the control's descriptor collection; for an unknown name
            // the indexer returns null and the call throws a NullReferenceException.
            TypeDescriptor.GetProperties(_control)[name].SetValue(_control, value);
        }

        /// <summary>
        /// Writes through reflection to the first public property of the given name that carries
        /// Browsable(true), and does nothing when there is none.
        /// </summary>
        private void SetProperty(string propertyName, object value)
        {
            var filtered = _props.Where(p => p.Name == propertyName && p.IsDefined(typeof(BrowsableAttribute)) && p.GetCustomAttributes<BrowsableAttribute>().Contains(BrowsableAttribute.Yes));
            if (filtered.Count() > 0)
            {
                filtered.First().SetValue(_control, value);
            }
        }

        /// <summary>
        /// Like the other tag wrappers below, this reads through a direct cast to RoundControlBase,
        /// and the panel lists it only in the round-control branch of GetSortedActionItems.
        /// </summary>
        [EditorAttribute(typeof(NiceColorPaletteEditor), typeof(UITypeEditor))]
        public Color TagColor
        {
            get { return (this._control as RoundControlBase).TagColor; }
            set { SetValue("TagColor", value); }
        }

        public bool TagVisible
        {
            get { return (this._control as RoundControlBase).TagVisible; }
            set { SetValue("TagVisible", value); }
        }

        public TagLocation TagLocation
        {
            get { return (this._control as RoundControlBase).TagLocation; }
            set { SetValue("TagLocation", value); }
        }

        public int TagWidth
        {
            get { return (this._control as RoundControlBase).TagWidth; }
            set { SetValue("TagWidth", value); }
        }

        public int TagOffset
        {
            get { return (this._control as RoundControlBase).TagOffset; }
            set { SetValue("TagOffset", value); }
        }

        /// <summary>
        /// The icon wrappers also cast directly, and the panel lists each one only when IsEditable
        /// finds its name on the control.
        /// </summary>
        public Image Icon
        {
            get { return (this._control as RoundControlBase).Icon; }
            set { SetValue("Icon", value); }
        }

        public bool IconVisible
        {
            get { return (this._control as RoundControlBase).IconVisible; }
            set { SetValue("IconVisible", value); }
        }

        public int IconSize
        {
            get { return (this._control as RoundControlBase).IconSize; }
            set { SetValue("IconSize", value); }
        }

        public float IconPortion
        {
            get { return (this._control as RoundControlBase).IconPortion; }
            set { SetValue("IconPortion", value); }
        }

        /// <summary>
        /// Only the two checked button types have Checked here; other controls read false and
        /// ignore writes.
        /// </summary>
        public bool Checked
        {
            get {
                if (this._control is FlatCheckedButton)
                    return (this._control as FlatCheckedButton).Checked;
                else if (this._control is FlatExclusiveCheckedButton)
                    return (this._control as FlatExclusiveCheckedButton).Checked;
                return false;
            }
            set 
            {
                if (this._control is FlatCheckedButton || this._control is FlatExclusiveCheckedButton)
                    SetValue("Checked", value);
            }
        }
        #endregion

        /// <summary>
        /// Form our grid of sub items
        /// </summary>
        /// <returns></returns>
        public override DesignerActionItemCollection GetSortedActionItems()
        {
            // Each DesignerActionPropertyItem names a wrapper property of this list, its label,
            // and a category. Items with the same category string are grouped together, so the
            // spelling Apperance must stay identical across items for them to share one group.
            DesignerActionItemCollection items = new DesignerActionItemCollection();

            // AutoSize is offered for labels only, whatever IsEditable would say.
            if (this._control is Label)
                items.Add(new DesignerActionPropertyItem("AutoSize", "Auto size", "Layout"));

            // Text passes for most controls by name alone; on a round control it appears only when
            // the control marks it Browsable(true).
            if (IsEditable("Text"))
                items.Add(new DesignerActionPropertyItem("Text", "Text", "Content"));

            if (IsEditable("TextAlign"))
                items.Add(new DesignerActionPropertyItem("TextAlign", "Text alignment", "Content"));

            // Font, Dock, Anchor and Size are added without a check because every Control has
            // them.
            items.Add(new DesignerActionPropertyItem("Font", "Font", "Content"));

            items.Add(new DesignerActionPropertyItem("Dock", "Dock", "Layout"));
            items.Add(new DesignerActionPropertyItem("Anchor", "Anchors", "Layout"));
            items.Add(new DesignerActionPropertyItem("Size", "Size", "Layout"));

            if (IsEditable("Image"))
                items.Add(new DesignerActionPropertyItem("Image", "Image", "Content"));

            if (IsEditable("ImageAlign"))
                items.Add(new DesignerActionPropertyItem("ImageAlign", "Image alignment", "Content"));

            if (IsEditable("ImageSizeMode"))
                items.Add(new DesignerActionPropertyItem("ImageSizeMode", "Image size mode", "Content"));

            if (IsEditable("IconVisible"))
                items.Add(new DesignerActionPropertyItem("IconVisible", "Icon visible", "Content"));

            if (IsEditable("Icon"))
                items.Add(new DesignerActionPropertyItem("Icon", "Icon", "Content"));

            if (IsEditable("IconSize"))
                items.Add(new DesignerActionPropertyItem("IconSize", "Icon size", "Content"));

            if (IsEditable("IconPortion"))
                items.Add(new DesignerActionPropertyItem("IconPortion", "Icon portion", "Content"));

            // A round control holds this value as TextIconRelation.
            if (IsEditable(_control is RoundControlBase ? "TextIconRelation" : "TextImageRelation"))
                items.Add(new DesignerActionPropertyItem("TextImageRelation", "Text image relation", "Content"));

            // The checked state is offered by type, not through IsEditable, so the item is listed
            // for these two button types only.
            if (this._control is FlatCheckedButton || this._control is FlatExclusiveCheckedButton)
            {
                items.Add(new DesignerActionPropertyItem("Checked", "Checked", "Apperance"));
            }

            // For non-round controls these colour checks pass on name alone, so BackColor and
            // ForeColor appear for any ordinary control.
            if (IsEditable("BackColor"))
                items.Add(new DesignerActionPropertyItem("BackColor", "Back color", "Apperance"));

            if (IsEditable("ContentBackColor"))
                items.Add(new DesignerActionPropertyItem("ContentBackColor", "Content back color", "Apperance"));

            if (IsEditable("ForeColor"))
                items.Add(new DesignerActionPropertyItem("ForeColor", "Fore color", "Apperance"));

            // Every ButtonBase has FlatAppearance, so its four entries are added without
            // IsEditable. The round branch checks each backing property under its own name, which
            // can differ from the wrapper's name, as ContentBackColorMouseDown does for
            // MouseDownBackColor.
            if (this._control is ButtonBase)
            {
                items.Add(new DesignerActionPropertyItem("MouseDownBackColor", "Mouse down back color", "Apperance"));
                items.Add(new DesignerActionPropertyItem("MouseOverBackColor", "Mouse over back color", "Apperance"));
                items.Add(new DesignerActionPropertyItem("BorderThickness", "Border thickness", "Apperance"));
                items.Add(new DesignerActionPropertyItem("BorderColor", "Border color", "Apperance"));
            }
            else if (this._control is RoundControlBase)
            {
                if (IsEditable("ContentBackColorMouseDown"))
                    items.Add(new DesignerActionPropertyItem("MouseDownBackColor", "Mouse down back color", "Apperance"));

                if (IsEditable("ContentBackColorMouseOver"))
                    items.Add(new DesignerActionPropertyItem("MouseOverBackColor", "Mouse over back color", "Apperance"));

                if (IsEditable("ForeColorMouseDown"))
                    items.Add(new DesignerActionPropertyItem("MouseDownForeColor", "Mouse down fore color", "Apperance"));

                if (IsEditable("ForeColorMouseOver"))
                    items.Add(new DesignerActionPropertyItem("MouseOverForeColor", "Mouse over fore color", "Apperance"));

                if (IsEditable("BorderThickness"))
                    items.Add(new DesignerActionPropertyItem("BorderThickness", "Border thickness", "Apperance"));

                if (IsEditable("BorderColor"))
                    items.Add(new DesignerActionPropertyItem("BorderColor", "Border color", "Apperance"));

                // The tag entries form their own Tag category and exist only in this round-control
                // branch.
                if (IsEditable("TagVisible"))
                    items.Add(new DesignerActionPropertyItem("TagVisible", "Tag visible", "Tag"));

                if (IsEditable("TagColor"))
                    items.Add(new DesignerActionPropertyItem("TagColor", "Tag color", "Tag"));

                if (IsEditable("TagLocation"))
                    items.Add(new DesignerActionPropertyItem("TagLocation", "Tag location", "Tag"));

                if (IsEditable("TagWidth"))
                    items.Add(new DesignerActionPropertyItem("TagWidth", "Tag width", "Tag"));

                if (IsEditable("TagOffset"))
                    items.Add(new DesignerActionPropertyItem("TagOffset", "Tag offset", "Tag"));
            }

            // The checked button types always get this item. Any other control gets it only when
            // IsEditable finds ContentBackColorChecked; a control that is neither a button nor a
            // round control then reads Transparent.
            if ((this._control is FlatCheckedButton || this._control is FlatExclusiveCheckedButton) || IsEditable("ContentBackColorChecked"))
            {
                items.Add(new DesignerActionPropertyItem("CheckedBackColor", "Checked back color", "Apperance"));
            }

            if (IsEditable("ForeColorChecked"))
                items.Add(new DesignerActionPropertyItem("CheckedForeColor", "Checked fore color", "Apperance"));

            // Padding and Margin are added unconditionally, after all the conditional items.
            items.Add(new DesignerActionPropertyItem("Padding", "Padding", "Layout"));
            items.Add(new DesignerActionPropertyItem("Margin", "Margin", "Layout"));

            return items;
        }
    }
}
