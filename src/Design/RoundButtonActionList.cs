/*
 * Exposes a RoundButton's settings as a designer smart-tag panel by wrapping each button property
 * in a same-typed property on this list. Each setter writes straight through to the button and
 * then calls its NotifyChanged, while getters read the live value, so the list keeps no copy of
 * its own. GetSortedActionItems builds the panel entries, and most of them only appear when
 * IsEditable finds a matching property on the button marked Browsable(true). The property names on
 * this list, not the button's, are what the panel binds to.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using System.Linq;
using System.Windows.Forms;
using Solvator.Controls.Roundable;
using System.ComponentModel;
using System.Reflection;

namespace Solvator.Controls.Design
{
	public class RoundButtonActionList : DesignerActionList
	{
		#region Field

		/// <summary>
		/// Holds the component as a RoundButton; the `as` cast leaves it null for any other
		/// component type.
		/// </summary>
		private RoundButton bt;
        private readonly DesignerActionUIService designerActionUISvc = null;

		/// <summary>
		/// Public properties of the button's runtime type, captured once in the constructor;
		/// IsEditable and SetProperty search this list by name instead of reflecting again on every
		/// call.
		/// </summary>
		private List<PropertyInfo> _props = new List<PropertyInfo>();

		#endregion
		#region Constructor

		public RoundButtonActionList(IComponent component)
			: base(component)
		{
			bt = component as RoundButton;
			// Uses the runtime type, so properties declared on a RoundButton subclass are included
			// as well.
			_props.AddRange(bt.GetType().GetProperties());
			designerActionUISvc =
				GetService(typeof(DesignerActionUIService)) as DesignerActionUIService;
		}

		#endregion

		#region Standard properties
		/// <summary>
		/// All wrapper properties below follow this pattern: assign to the button first, then call
		/// NotifyChanged, so the notification sees the new value.
		/// </summary>
		public DockStyle Dock
		{
			get { return bt.Dock; }
			set
			{
				bt.Dock = value;
				bt.NotifyChanged();
			}
		}
		public AnchorStyles Anchor
		{
			get { return bt.Anchor; }
			set
			{
				bt.Anchor = value;
				bt.NotifyChanged();
			}
		}
		public Size Size
		{
			get { return bt.Size; }
			set
			{
				bt.Size = value;
				bt.NotifyChanged();
			}
		}
		public Padding Margin
		{
			get { return bt.Margin; }
			set
			{
				bt.Margin = value;
				bt.NotifyChanged();
			}
		}
		public Padding Padding
		{
			get { return bt.Padding; }
			set
			{
				bt.Padding = value;
				bt.NotifyChanged();
			}
		}
		public Image Image
		{
			get { return bt.Image; }
			set
			{
				bt.Image = value;
				bt.NotifyChanged();
			}
		}
		/// <summary>
		/// Exposed as TextImageRelation but backed by the button's TextIconRelation; the panel
		/// entry binds to this name while its visibility check uses the button's name.
		/// </summary>
		public TextImageRelation TextImageRelation
		{
			get { return bt.TextIconRelation; }
			set
			{
				bt.TextIconRelation = value;
				bt.NotifyChanged();
			}
		}
		public string Text
		{
			get { return bt.Text; }
			set
			{
				bt.Text = value;
				bt.NotifyChanged();
			}
		}
		public string Name
		{
			get { return bt.Name; }
			set
			{
				bt.Name = value;
				bt.NotifyChanged();
			}
		}
		/// <summary>
		/// Each color property names NiceColorPaletteEditor as its UITypeEditor, so the designer
		/// edits these colors with that editor.
		/// </summary>
		[Editor(typeof(NiceColorPaletteEditor), typeof(UITypeEditor))]
		public Color BackColor
		{
			get { return bt.BackColor; }
			set
			{
				bt.BackColor = value;
				bt.NotifyChanged();
			}
		}
		[Editor(typeof(NiceColorPaletteEditor), typeof(UITypeEditor))]
		public Color ForeColor
		{
			get { return bt.ForeColor; }
			set
			{
				bt.ForeColor = value;
				bt.NotifyChanged();
			}
		}
		[Editor(typeof(NiceColorPaletteEditor), typeof(UITypeEditor))]
		public Color ContentBackColor
		{
			get { return bt.ContentBackColor; }
			set
			{
				bt.ContentBackColor = value;
				bt.NotifyChanged();
			}
		}
		/// <summary>
		/// Here and in the next few color properties, the list's name differs from the button
		/// property it wraps (MouseDownBackColor maps to ContentBackColorMouseDown), so renaming
		/// either side breaks the link.
		/// </summary>
		[Editor(typeof(NiceColorPaletteEditor), typeof(UITypeEditor))]
		public Color MouseDownBackColor
		{
			get { return bt.ContentBackColorMouseDown; }
			set
			{
				bt.ContentBackColorMouseDown = value;
				bt.NotifyChanged();
			}
		}
		[Editor(typeof(NiceColorPaletteEditor), typeof(UITypeEditor))]
		public Color MouseOverBackColor
		{
			get { return bt.ContentBackColorMouseOver; }
			set
			{
				bt.ContentBackColorMouseOver = value;
				bt.NotifyChanged();
			}
		}
		[Editor(typeof(NiceColorPaletteEditor), typeof(UITypeEditor))]
		public Color MouseOverForeColor
		{
			get { return bt.ForeColorMouseOver; }
			set
			{
				bt.ForeColorMouseOver = value;
				bt.NotifyChanged();
			}
		}
		[Editor(typeof(NiceColorPaletteEditor), typeof(UITypeEditor))]
		public Color MouseDownForeColor
		{
			get { return bt.ForeColorMouseDown; }
			set
			{
				bt.ForeColorMouseDown = value;
				bt.NotifyChanged();
			}
		}
		[Editor(typeof(NiceColorPaletteEditor), typeof(UITypeEditor))]
		public Color CheckedBackColor
		{
			get { return bt.ContentBackColorChecked; }
			set
			{
				bt.ContentBackColorChecked = value;
				bt.NotifyChanged();
			}
		}
		[Editor(typeof(NiceColorPaletteEditor), typeof(UITypeEditor))]
		public Color CheckedForeColor
		{
			get { return bt.ForeColorChecked; }
			set
			{
				bt.ForeColorChecked = value;
				bt.NotifyChanged();
			}
		}
		public int BorderThickness
		{
			get { return bt.BorderThickness; }
			set
			{
				bt.BorderThickness = value;
				bt.NotifyChanged();
			}
		}
		[Editor(typeof(NiceColorPaletteEditor), typeof(UITypeEditor))]
		public Color BorderColor
		{
			get { return bt.BorderColor; }
			set
			{
				bt.BorderColor = value;
				bt.NotifyChanged();
			}
		}
		public bool AutoSize
		{
			get { return bt.AutoSize; }
			set
			{
				bt.AutoSize = value;
				bt.NotifyChanged();
			}
		}
		public SizeMode ImageSizeMode
		{
			get { return bt.ImageSizeMode; }
			set
			{
				bt.ImageSizeMode = value;
				bt.NotifyChanged();
			}
		}
		public Font Font
		{
			get { return bt.Font; }
			set
			{
				bt.Font = value;
				bt.NotifyChanged();
			}
		}



		/// <summary>
		/// Decides whether a panel entry is shown. With a button present, a property counts only if
		/// its name matches and it explicitly carries Browsable(true); one with no Browsable
		/// attribute, or Browsable(false), is hidden. For example, if the button's BorderColor is
		/// marked [Browsable(true)], this returns true and the Border color entry appears.
		/// </summary>
		bool IsEditable(string propertyName)
		{
			if (bt != null)
			{
				// Contains compares through BrowsableAttribute.Equals, which matches on the
				// Browsable value, so any attribute instance set to true matches
				// BrowsableAttribute.Yes.
				var props = from p in _props
							where p.Name == propertyName &&
							Attribute.IsDefined(p, typeof(BrowsableAttribute)) &&
							p.GetCustomAttributes<BrowsableAttribute>().Contains(BrowsableAttribute.Yes)
							select p;
				return props.Count() > 0;
			}
			else
			{
				// Without a button, a name match alone is enough and Browsable is ignored.
				var props = from p in _props
							where p.Name == propertyName
							select p;
				return props.Count() > 0;
			}
		}

		/// <summary>
		/// Sets a button property by name through reflection, under the same Browsable(true) rule
		/// as IsEditable; an unknown or non-browsable name is ignored silently and raises no
		/// notification.
		/// </summary>
		void SetProperty(string propertyName, object value)
		{
			var props = from p in _props
						where p.Name == propertyName &&
						Attribute.IsDefined(p, typeof(BrowsableAttribute)) &&
						p.GetCustomAttributes<BrowsableAttribute>().Contains(BrowsableAttribute.Yes)
						select p;
			if (props.Count() > 0)
			{
				// If several properties share the name, only the first one found is written.
				props.First().SetValue(bt, value);
				bt.NotifyChanged();
			}
		}
		#endregion

		#region Roundable properties

		[Editor(typeof(NiceColorPaletteEditor), typeof(UITypeEditor))]
		public Color TagColor
		{
			get { return bt.TagColor; }
			set
			{
				bt.TagColor = value;
				bt.NotifyChanged();
			}
		}
		public bool TagVisible
		{
			get { return bt.TagVisible; }
			set
			{
				bt.TagVisible = value;
				bt.NotifyChanged();
			}
		}
		public TagLocation TagLocation
		{
			get { return bt.TagLocation; }
			set
			{
				bt.TagLocation = value;
				bt.NotifyChanged();
			}
		}
		public int TagWidth
		{
			get { return bt.TagWidth; }
			set
			{
				bt.TagWidth = value;
				bt.NotifyChanged();
			}
		}
		public int TagOffset
		{
			get { return bt.TagOffset; }
			set
			{
				bt.TagOffset = value;
				bt.NotifyChanged();
			}
		}
		public Image Icon
		{
			get { return bt.Icon; }
			set
			{
				bt.Icon = value;
				bt.NotifyChanged();
			}
		}
		public bool IconVisible
		{
			get { return bt.IconVisible; }
			set
			{
				bt.IconVisible = value;
				bt.NotifyChanged();
			}
		}
		public int IconSize
		{
			get { return bt.IconSize; }
			set
			{
				bt.IconSize = value;
				bt.NotifyChanged();
			}
		}
		public float IconPortion
		{
			get { return bt.IconPortion; }
			set
			{
				bt.IconPortion = value;
				bt.NotifyChanged();
			}
		}
		/// <summary>
		/// The panel shows this as Checkable, but it reads and writes the button's CheckEnable.
		/// </summary>
		public bool Checkable
		{
			get { return bt.CheckEnable; }
			set
			{
				bt.CheckEnable = value;
				bt.NotifyChanged();
			}
		}
		public bool Checked
		{
			get { return bt.Checked; }
			set
			{
				bt.Checked = value;
				bt.NotifyChanged();
			}
		}
		public bool IsExclusive
		{
			get { return bt.IsExclusive; }
			set
			{
				bt.IsExclusive = value;
				bt.NotifyChanged();
			}
		}
		#endregion

		#region Default actions version
		/// <summary>
		/// Builds the panel entries in display order. Each DesignerActionPropertyItem takes the
		/// name of a property on this list, a display label and a category, and entries with the
		/// same category string are grouped together. Conditional entries are checked against the
		/// button's property names, which for renamed properties differ from the bound name.
		/// </summary>
		public override DesignerActionItemCollection GetSortedActionItems()
		{
			DesignerActionItemCollection c = new DesignerActionItemCollection();

			// The check-related entries are always added, whatever the button's Browsable
			// attributes say.
			c.Add(new DesignerActionPropertyItem("Checkable", "Checkable", "Control"));
			c.Add(new DesignerActionPropertyItem("Checked", "Checked", "Control"));
			c.Add(new DesignerActionPropertyItem("IsExclusive", "IsExclusive", "Control"));


			if (IsEditable("Text"))
				c.Add(new DesignerActionPropertyItem("Text", "Text", "Content"));

			if (IsEditable("TextAlign"))
				c.Add(new DesignerActionPropertyItem("TextAlign", "Text alignment", "Content"));

			// Font is added unconditionally, as are Dock, Anchor, Size, Padding and Margin below.
			c.Add(new DesignerActionPropertyItem("Font", "Font", "Content"));

			c.Add(new DesignerActionPropertyItem("Dock", "Dock", "Layout"));
			c.Add(new DesignerActionPropertyItem("Anchor", "Anchors", "Layout"));
			c.Add(new DesignerActionPropertyItem("Size", "Size", "Layout"));

			if (IsEditable("Image"))
				c.Add(new DesignerActionPropertyItem("Image", "Image", "Content"));

			if (IsEditable("ImageAlign"))
				c.Add(new DesignerActionPropertyItem("ImageAlign", "Image alignment", "Content"));
			
			if (IsEditable("ImageSizeMode"))
				c.Add(new DesignerActionPropertyItem("ImageSizeMode", "Image size mode", "Content"));
			
			if (IsEditable("IconVisible"))
				c.Add(new DesignerActionPropertyItem("IconVisible", "Icon visible", "Content"));
			
			if (IsEditable("Icon"))
				c.Add(new DesignerActionPropertyItem("Icon", "Icon", "Content"));
			
			if (IsEditable("IconSize"))
				c.Add(new DesignerActionPropertyItem("IconSize", "Icon size", "Content"));
			
			if (IsEditable("IconPortion"))
				c.Add(new DesignerActionPropertyItem("IconPortion", "Icon portion", "Content"));

			// The button holds this value as TextIconRelation.
			if (IsEditable("TextIconRelation"))
				c.Add(new DesignerActionPropertyItem("TextImageRelation", "Text image relation", "Content"));

            // Every appearance entry uses the identical category string "Apperance"; changing its
            // spelling in only some places would split the group.
            if (IsEditable("BackColor"))
                c.Add(new DesignerActionPropertyItem("BackColor", "Back color", "Apperance"));

            if (IsEditable("ContentBackColor"))
                c.Add(new DesignerActionPropertyItem("ContentBackColor", "Content back color", "Apperance"));

            if (IsEditable("ForeColor"))
                c.Add(new DesignerActionPropertyItem("ForeColor", "Fore color", "Apperance"));

            // The check uses the button's ContentBackColorMouseDown, while the entry binds to this
            // list's MouseDownBackColor wrapper.
            if (IsEditable("ContentBackColorMouseDown"))
                c.Add(new DesignerActionPropertyItem("MouseDownBackColor", "Mouse down back color", "Apperance"));

            if (IsEditable("ContentBackColorMouseOver"))
                c.Add(new DesignerActionPropertyItem("MouseOverBackColor", "Mouse over back color", "Apperance"));

            if (IsEditable("ForeColorMouseDown"))
                c.Add(new DesignerActionPropertyItem("MouseDownForeColor", "Mouse down fore color", "Apperance"));

            if (IsEditable("ForeColorMouseOver"))
                c.Add(new DesignerActionPropertyItem("MouseOverForeColor", "Mouse over fore color", "Apperance"));

            if (IsEditable("BorderThickness"))
                c.Add(new DesignerActionPropertyItem("BorderThickness", "Border thickness", "Apperance"));

            if (IsEditable("BorderColor"))
                c.Add(new DesignerActionPropertyItem("BorderColor", "Border color", "Apperance"));
                
            if (IsEditable("TagVisible"))
				c.Add(new DesignerActionPropertyItem("TagVisible", "Tag visible", "Tag"));
            
            if (IsEditable("TagColor"))
				c.Add(new DesignerActionPropertyItem("TagColor", "Tag color", "Tag"));
            
            if (IsEditable("TagLocation"))
				c.Add(new DesignerActionPropertyItem("TagLocation", "Tag location", "Tag"));
            
            if (IsEditable("TagWidth"))
				c.Add(new DesignerActionPropertyItem("TagWidth", "Tag width", "Tag"));

            if (IsEditable("TagOffset"))
				c.Add(new DesignerActionPropertyItem("TagOffset", "Tag offset", "Tag"));

            // The check uses the button's ForeColorChecked, while the entry binds to the
            // CheckedForeColor wrapper.
            if (IsEditable("ForeColorChecked"))
				c.Add(new DesignerActionPropertyItem("CheckedForeColor", "Checked fore color", "Apperance"));
			// Padding and Margin are added last, after the conditional entries, so they come at
			// the end of the Layout entries.
			c.Add(new DesignerActionPropertyItem("Padding", "Padding", "Layout"));
			c.Add(new DesignerActionPropertyItem("Margin", "Margin", "Layout"));

			return c;
		}
		#endregion
	}
}
