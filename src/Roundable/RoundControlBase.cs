/*
 * Provides a base UserControl that lays out a bordered, optionally rounded box with an optional
 * coloured tag strip, icon, image and text, and paints it with brushes chosen by the current
 * interaction state. CalcGeometry derives all the layout rectangles and BorderPath from the client
 * size, Margin, Padding and the border, tag and icon settings. Setters that change layout call it,
 * and those that change only colours call Invalidate. OnPaint clips to BorderPath, lets
 * DrawContent fill it, then strokes the outline. BeginUpdate and EndUpdate share a flag that makes
 * the class's own Invalidate do nothing, so a batch of property changes causes a single repaint.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Solvator.Controls.Design;

namespace Solvator.Controls.Roundable
{
    /// <summary>
    /// Each layout rectangle in this class is written only by CalcGeometry and only read by the
    /// drawing methods, so any new setter that affects size or placement must call CalcGeometry
    /// rather than Invalidate.
    /// </summary>
    [ToolboxItem(true)]
    [DefaultEvent("")]
    [Designer(typeof(FlatControlDesigner))]
    public class RoundControlBase : UserControl
    {
        /// <summary>
        /// All painting area
        /// </summary>
        protected Rectangle m_rectBounds;

        /// <summary>
        /// Enclosed rectangle AFTER omiting all margins from bounds
        /// </summary>
        protected Rectangle m_rectBorder;

        /// <summary>
        /// Enclosed rectangle AFTER omiting all margins and paddings from bounds
        /// </summary>
        protected Rectangle m_rectContent;

        /// <summary>
        /// The area of tag, if set to be visible
        /// </summary>
        protected Rectangle m_rectTag;

        /// <summary>
        /// The visible text bounds after omiting all margins and paddings from bounds
        /// </summary>
        protected Rectangle m_rectText;

        /// <summary>
        /// The icon area after omiting all margins and paddings from bounds
        /// </summary>
        protected Rectangle m_rectIcon;

        #region Public Properties

        #region Basic Properties

        /// <summary>
        /// Forwards to the base property unchanged; it is redeclared only so it carries the
        /// Solvator category attribute, and Anchor below does the same.
        /// </summary>
        [Category("Solvator")]
        public new DockStyle Dock
        {
            get => base.Dock;
            set => base.Dock = value;
        }

        [Category("Solvator")]
        public new AnchorStyles Anchor
        {
            get => base.Anchor;
            set => base.Anchor = value;
        }

        /// <summary>
        /// Only repaints, because no rectangle computed by CalcGeometry depends on the font.
        /// </summary>
        [Category("Solvator")]
        public new Font Font
        {
            get => base.Font;
            set
            {
                base.Font = value;
                Invalidate();
            }
        }

        [Category("Solvator")]
        [Browsable(true)]
        [Editor(typeof(NiceColorPaletteEditor), typeof(UITypeEditor))]
        public override Color ForeColor
        {
            get => base.ForeColor;
            set
            {
                // The chained assignment stores the value in the base property and copies the same
                // colour into m_brFore, which CurrentForeBrush returns in the Normal state.
                m_brFore.Color = base.ForeColor = value;
                Invalidate();
            }
        }

        [Category("Solvator")]
        [Browsable(true)]
        [Editor(typeof(NiceColorPaletteEditor), typeof(UITypeEditor))]
        public override Color BackColor
        {
            get => base.BackColor;
            set
            {
                // Keeps m_brBack in step with the base BackColor in the same way the ForeColor
                // setter keeps m_brFore in step.
                m_brBack.Color = base.BackColor = value;
                Invalidate();
            }
        }

        /// <summary>
        /// The colour is held only in m_brContentBack, which is the brush that fills BorderPath in
        /// the Normal state.
        /// </summary>
        [Browsable(true)]
        [Category("Solvator")]
        [Editor(typeof(NiceColorPaletteEditor), typeof(UITypeEditor))]
        public virtual Color ContentBackColor
        {
            get => m_brContentBack.Color;
            set
            {
                m_brContentBack.Color = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Each state has a content-back and fore brush pair; CurrentContentBackBrush and
        /// CurrentForeBrush pick one of each by CurrentState.
        /// </summary>
        protected SolidBrush m_brContentBack = new SolidBrush(Color.FromArgb(0, 44, 55));
        protected SolidBrush m_brBack = new SolidBrush(Color.Transparent);
        protected SolidBrush m_brFore = new SolidBrush(Color.FromArgb(145, 161, 161));

        [Browsable(false)]
        [Category("Solvator")]
        [Editor(typeof(NiceColorPaletteEditor), typeof(UITypeEditor))]
        public virtual Color TagColor
        {
            get => m_brTag.Color;
            set
            {
                m_brTag.Color = value;
                Invalidate();
            }
        }
        protected SolidBrush m_brTag = new SolidBrush(Color.FromArgb(218, 66, 129));

        [Browsable(false)]
        [Category("Solvator")]
        public virtual bool TagVisible
        {
            get => m_tagVisible;
            set
            {
                // Recalculates geometry because a visible tag takes its width out of the text
                // rectangle.
                m_tagVisible = value;
                CalcGeometry();
            }
        }
        private bool m_tagVisible = false;

        [Browsable(false)]
        [Category("Solvator")]
        public virtual TagLocation TagLocation
        {
            get => m_tagLocation;
            set
            {
                m_tagLocation = value;
                CalcGeometry();
            }
        }
        TagLocation m_tagLocation = TagLocation.Left;

        /// <summary>
        /// Thickness of the tag strip, measured across the side it sits on; zero or less disables
        /// the tag in CalcGeometry.
        /// </summary>
        [Browsable(false)]
        [Category("Solvator")]
        public virtual int TagWidth
        {
            get => m_tagWidth;
            set {
                m_tagWidth = value;
                CalcGeometry();
            }
        }
        private int m_tagWidth = 5;

        [Browsable(false)]
        [Category("Solvator")]
        public virtual int TagOffset
        {
            get => m_tagOffset;
            set {
                // Insets the strip from both ends along its length, so a left tag is 2 × TagOffset
                // shorter than the content height.
                m_tagOffset = value;
                CalcGeometry();
            }
        }
        int m_tagOffset = 5;

        [Category("Solvator")]
        [Browsable(false)]
        [Editor(typeof(NiceColorPaletteEditor), typeof(UITypeEditor))]
        public virtual Color ForeColorChecked
        {
            get => m_brForeChecked.Color;
            set
            {
                m_brForeChecked.Color = value;
                Invalidate();
            }
        }
        protected SolidBrush m_brForeChecked = new SolidBrush(Color.FromArgb(0, 44, 55));

        [Category("Solvator")]
        [Browsable(false)]
        [Editor(typeof(NiceColorPaletteEditor), typeof(UITypeEditor))]
        public virtual Color ContentBackColorChecked
        {
            get => m_brContentBackChecked.Color;
            set
            {
                m_brContentBackChecked.Color = value;
                Invalidate();
            }
        }
        protected SolidBrush m_brContentBackChecked = new SolidBrush(Color.FromArgb(0, 77, 88));

        [Category("Solvator")]
        [Browsable(false)]
        [Editor(typeof(NiceColorPaletteEditor), typeof(UITypeEditor))]
        public virtual Color ForeColorMouseOver
        {
            get => m_brForeOver.Color;
            set
            {
                m_brForeOver.Color = value;
                Invalidate();
            }
        }
        protected SolidBrush m_brForeOver = new SolidBrush(Color.FromArgb(145, 161, 161));

        [Category("Solvator")]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Editor(typeof(NiceColorPaletteEditor), typeof(UITypeEditor))]
        public virtual Color ContentBackColorMouseOver
        {
            get => m_brContentBackOver.Color;
            set
            {
                m_brContentBackOver.Color = value;
                Invalidate();
            }
        }
        protected SolidBrush m_brContentBackOver = new SolidBrush(Color.FromArgb(0, 99, 110));

        [Category("Solvator")]
        [Browsable(false)]
        [Editor(typeof(NiceColorPaletteEditor), typeof(UITypeEditor))]
        public virtual Color ForeColorMouseDown
        {
            get => m_brForeDown.Color;
            set
            {
                m_brForeDown.Color = value;
                Invalidate();
            }
        }
        protected SolidBrush m_brForeDown = new SolidBrush(Color.FromArgb(145, 161, 161));

        [Category("Solvator")]
        [Browsable(false)]
        [Editor(typeof(NiceColorPaletteEditor), typeof(UITypeEditor))]
        public virtual Color ContentBackColorMouseDown
        {
            get => m_brContentBackDown.Color;
            set
            {
                m_brContentBackDown.Color = value;
                Invalidate();
            }
        }
        protected SolidBrush m_brContentBackDown = new SolidBrush(Color.FromArgb(0, 44, 55));


        protected enum State
        {
            Normal,
            Checked,
            MouseOver,
            MouseDown
        }

        State m_currentState = State.Normal;

        /// <summary>
        /// Derived controls set this to switch brushes; every assignment repaints, even when the
        /// value is unchanged.
        /// </summary>
        protected State CurrentState
        {
            get => m_currentState;
            set
            {
                m_currentState = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Unlike ordinary WinForms layout spacing, Margin here also insets the painted border
        /// inside the control, so it triggers CalcGeometry. Assigning it through a Control-typed
        /// reference reaches base.Margin directly and skips the recalculation; the same holds for
        /// Padding.
        /// </summary>
        [Category("Solvator")]
        public new Padding Margin
        {
            get => base.Margin;
            set {
                base.Margin = value;
                CalcGeometry();
            }
        }

        [Category("Solvator")]
        public new Padding Padding
        {
            get => base.Padding;
            set {
                base.Padding = value;
                CalcGeometry();
            }
        }

        /// <summary>
        /// Rebuilt, and the previous instance disposed, on each CalcGeometry call; it stays null
        /// until the constructor's first calculation, which is why OnPaint checks it.
        /// </summary>
        protected GraphicsPath BorderPath { get; private set; }

        /// <summary>
        /// The pen width is BorderThickness; it is only used for stroking when that width is above
        /// zero.
        /// </summary>
        Pen m_penBorder = new Pen(Color.FromArgb(85, 110, 118), 0);

        [Category("Solvator")]
        [Editor(typeof(NiceColorPaletteEditor), typeof(UITypeEditor))]
        public Color BorderColor
        {
            get => m_penBorder.Color;
            set
            {
                m_penBorder.Color = value;
                Invalidate();
            }
        }

        [Category("Solvator")]
        public int BorderThickness
        {
            // The float pen width is truncated to an int when read.
            get => (int)m_penBorder.Width;
            set {
                m_penBorder.Width = value;
                CalcGeometry();
            }
        }

        int m_borderRadius = 3;

        /// <summary>
        /// Corner radius in pixels; the arc bounding square is twice this value.
        /// </summary>
        [Category("Solvator")]
        public int BorderRadius
        {
            get => m_borderRadius;
            set {
                m_borderRadius = value;
                CalcGeometry();
            }
        }

        Corners m_borderCorners = Corners.All;

        /// <summary>
        /// A flag set; each corner is tested on its own with a bitwise AND in CalcGeometry.
        /// </summary>
        [Category("Solvator")]
        public Corners BorderCorners
        {
            get => m_borderCorners;
            set
            {
                m_borderCorners = value;
                CalcGeometry();
            }
        }

        #endregion

        #region Image Properties

        Image m_img = null;
        SizeMode m_sizeMode = SizeMode.Stretch;
        InterpolationMode m_interpolationMode = InterpolationMode.High;
        SmoothingMode m_smoothingMode = SmoothingMode.HighQuality;

        [Category("Solvator")]
        [Browsable(false)]
        public virtual SizeMode ImageSizeMode
        {
            // Any mode other than Stretch makes DrawImage fit the whole image inside the content
            // rectangle, keeping its aspect ratio.
            get => m_sizeMode;
            set {
                m_sizeMode = value;
                CalcGeometry();
            }
        }

        [Category("Solvator")]
        [Browsable(false)]
        public virtual Image Image
        {
            get => m_img;
            set {
                // A non-null image also stops CalcGeometry from laying out a tag rectangle.
                m_img = value;
                CalcGeometry();
            }
        }

        /// <summary>
        /// Gets or sets how the image will be interpolated when the underlying image will be bigger than its control
        /// </summary>
        [Category("Solvator")]
        [Browsable(false)]
        public virtual InterpolationMode InterpolationMode
        {
            get => m_interpolationMode;
            set {
                m_interpolationMode = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Gets or sets the painting style of the drawn item
        /// </summary>
        [Category("Solvator")]
        [Browsable(false)]
        public virtual SmoothingMode SmoothingMode
        {
            get => m_smoothingMode;
            set {
                m_smoothingMode = value;
                Invalidate();
            }
        }

        #endregion

        #region Text Properties

        protected string m_text = "";
        ContentAlignment m_textAlignment = ContentAlignment.MiddleCenter;

        [Category("Solvator")]
        [Browsable(false)]
        [Bindable(true)]
        [DefaultValue("")]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public virtual string Text
        {
            // The value lives in m_text, separate from Control.Text, so code reading Text through
            // a Control-typed reference sees the base value, not this one.
            get => m_text;
            set
            {
                m_text = value;
                Invalidate();
            }
        }

        [Category("Solvator")]
        [Browsable(false)]
        public virtual ContentAlignment TextAlignment
        {
            get => m_textAlignment;
            set {
                m_textAlignment = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Only in design mode does it report a change of the whole component (null member and
        /// values) through IComponentChangeService; if the service is missing or the control runs
        /// outside the designer, nothing happens.
        /// </summary>
        public void NotifyChanged()
        {
            if (DesignMode)
            {
                IComponentChangeService c = GetComponentChangeService();
                if (c != null)
                    c.OnComponentChanged(this, null, null, null);
            }
        }

        /// <summary>
        /// The designer counterpart sent before a change; callers pair it with NotifyChanged after
        /// modifying the component.
        /// </summary>
        public void NotifyChanging()
        {
            if (DesignMode)
            {
                IComponentChangeService c = GetComponentChangeService();
                if (c != null)
                    c.OnComponentChanging(this, null);
            }
        }

        IComponentChangeService GetComponentChangeService()
        {
            return GetService(typeof(IComponentChangeService)) as IComponentChangeService;
        }

        #endregion

        #region Icon Properties

        Image m_icon = null;

        [Category("Solvator")]
        [Browsable(false)]
        public virtual Image Icon
        {
            get => m_icon;
            set {
                m_icon = value;
                CalcGeometry();
            }
        }

        bool m_iconVisible = false;

        [Category("Solvator")]
        [Browsable(false)]
        public virtual bool IconVisible
        {
            get => m_iconVisible;
            set {
                m_iconVisible = value;
                CalcGeometry();
            }
        }

        int m_iconSize = 24;

        [Category("Solvator")]
        [Browsable(false)]
        public virtual int IconSize
        {
            get => m_iconSize;
            set {
                // Side length of the square icon slot before IconPortion can widen it.
                m_iconSize = value;
                CalcGeometry();
            }
        }

        TextImageRelation m_textIconRelation = TextImageRelation.ImageBeforeText;

        [Category("Solvator")]
        [Browsable(false)]
        public virtual TextImageRelation TextIconRelation
        {
            get => m_textIconRelation;
            set {
                m_textIconRelation = value;
                CalcGeometry();
            }
        }

        float m_iconPortion = 0.3f;
        
        [Category("Solvator")]
        [Browsable(false)]
        public virtual float IconPortion
        {
            get => m_iconPortion;
            set {
                // Fraction of the text rectangle's width (or height for vertical relations)
                // reserved for the icon; the reserved slot is never smaller than IconSize.
                m_iconPortion = value;
                CalcGeometry();
            }
        }

        #endregion

        #endregion

        #region CTOR

        public RoundControlBase()
        {
            // Field initializers have already created the brushes and pen, so the ForeColor and
            // BackColor setters that run inside InitializeComponent can write to them. The
            // explicit colour assignments that follow then replace the ForeColor it set.
            InitializeComponent();
            //
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            // For overriding default dark flat black we must specifically define control's defaults
            BackColor = Color.Transparent;
            ForeColor = Color.FromArgb(145, 161, 161);
            BorderColor = Color.FromArgb(85, 110, 118);
            //
            this.SizeChanged += (o, e) => CalcGeometry(); // to keep margin and border calculating, if necessary
            // The SizeChanged handler is attached only after InitializeComponent sets Size, so
            // this explicit call produces the first rectangles and BorderPath.
            CalcGeometry(); // First time explicit calculation
        }
        #endregion

        #region Geometry Calculation

        /// <summary>
        /// Shrinks a rectangle by the padding on each side without clamping, so oversized padding
        /// yields zero or negative widths and heights; DrawText checks for this, and no other
        /// drawing method does.
        /// </summary>
        protected static Rectangle Inflate(Rectangle r, Padding p)
        {
            return new Rectangle(r.X + p.Left, r.Y + p.Top, r.Width - p.Horizontal, r.Height - p.Vertical);
        }

        /// <summary>
        /// Works from the outside in: bounds, then border (minus Margin and half the border
        /// thickness), then content (minus Padding and the other half). Next it carves the tag
        /// strip and then the icon slot out of the text area, shifts the text 3px right, and
        /// finally traces BorderPath around the border rectangle. It ends by repainting through
        /// Invalidate.
        /// </summary>
        protected void CalcGeometry()
        {
            var thk = BorderThickness;
            var thkHalf = thk / 2;
            // The path is rebuilt below, so the previous one is released here.
            BorderPath?.Dispose();
            // Example with a 93×36 control, zero Margin and Padding, and thickness 2 (half = 1):
            // bounds (0,0,92,35), border (1,1,90,33), content (2,2,88,31). An odd thickness such
            // as 1 gives half = 0, so border equals bounds minus Margin.
            if (thk > 0)
            {
                // Generic region settings first
                m_rectBounds = new Rectangle(0, 0, Width - 1, Height - 1);
                m_rectBorder = Inflate(m_rectBounds, Margin + new Padding(thkHalf, thkHalf, thkHalf, thkHalf));
                m_rectContent = Inflate(m_rectBorder, Padding + new Padding(thkHalf, thkHalf, thkHalf, thkHalf));
                BorderPath = new GraphicsPath();
            }
            else
            {
                // Generic region settings first
                m_rectBounds = new Rectangle(-1, -1, Width + 1, Height + 1);
                // With no border, the bounds grow one pixel past every client edge, e.g.
                // (-1,-1,94,37) for 93×36. With zero Margin, the path then runs just outside the
                // visible area.
                m_rectBorder = Inflate(m_rectBounds, Margin + new Padding(thkHalf, thkHalf, thkHalf, thkHalf));
                m_rectContent = Inflate(m_rectBorder, Padding + new Padding(thkHalf, thkHalf, thkHalf, thkHalf));
                BorderPath = new GraphicsPath();
            }
            //
            // Calculating Text Region
            m_rectText = m_rectContent;
            //
            // Calculating Tag Region
            if (m_img == null && m_tagVisible && m_tagWidth > 0)
            {
                // Example for a left tag with content (2,2,88,31), TagWidth 5 and TagOffset 5: the
                // tag becomes (2,7,5,21) and the text (7,2,83,31). The other branches mirror this
                // on their side. A TagLocation value matching no branch leaves the text rectangle
                // unchanged.
                if (m_tagLocation == TagLocation.Left)
                {
                    m_rectTag = Inflate(m_rectContent, new Padding(0, m_tagOffset, m_rectContent.Width - m_tagWidth, m_tagOffset));
                    m_rectText = Inflate(m_rectContent, new Padding(m_tagWidth, 0, 0, 0));
                }
                else if (m_tagLocation == TagLocation.Right)
                {
                    m_rectTag = Inflate(m_rectContent, new Padding(m_rectContent.Width - m_tagWidth, m_tagOffset, 0, m_tagOffset));
                    m_rectText = Inflate(m_rectContent, new Padding(0, 0, m_tagWidth, 0));
                }
                else if (m_tagLocation == TagLocation.Top)
                {
                    m_rectTag = Inflate(m_rectContent, new Padding(m_tagOffset, 0, m_tagOffset, m_rectContent.Height - m_tagWidth));
                    m_rectText = Inflate(m_rectContent, new Padding(0, m_tagWidth, 0, 0));
                }
                else if (m_tagLocation == TagLocation.Bottom)
                {
                    m_rectTag = Inflate(m_rectContent, new Padding(m_tagOffset, m_rectContent.Height - m_tagWidth, m_tagOffset, 0));
                    m_rectText = Inflate(m_rectContent, new Padding(0, 0, 0, m_tagWidth));
                }
            }
            //
            // Calculating Icon & Text Regions
            if (m_iconVisible && m_icon != null)
            {
                // The icon slot is the larger of IconSize and the IconPortion share of the text
                // width, and the icon is centred in it. For text width 200, portion 0.3 and size
                // 24, the slot is 60, left inset 18 and right inset 158, giving a 24px-wide icon.
                // An odd height difference makes the icon one pixel taller, e.g. height 31 gives
                // top 3 and height 25. The text then starts after the slot.
                if (m_textIconRelation == TextImageRelation.ImageBeforeText)
                {
                    int iconSizeComp = Math.Max(m_iconSize, (int)(m_rectText.Width * m_iconPortion));
                    int left = (iconSizeComp - m_iconSize) / 2;
                    int top = (m_rectText.Height - m_iconSize) / 2;
                    m_rectIcon = Inflate(m_rectText, new Padding(left, top, m_rectText.Width - iconSizeComp + left, top));
                    m_rectText = Inflate(m_rectText, new Padding(iconSizeComp, 0, 0, 0));
                }
                else if (m_textIconRelation == TextImageRelation.TextBeforeImage)
                {
                    // Mirrors the previous case: the slot sits at the right end and the text loses
                    // that width from its right side.
                    int iconSizeComp = Math.Max(m_iconSize, (int)(m_rectText.Width * m_iconPortion));
                    int left = (iconSizeComp - m_iconSize) / 2;
                    int top = (m_rectText.Height - m_iconSize) / 2;
                    m_rectIcon = Inflate(m_rectText, new Padding(m_rectText.Width - iconSizeComp + left, top, left, top));
                    m_rectText = Inflate(m_rectText, new Padding(0, 0, iconSizeComp, 0));
                }
                else if (m_textIconRelation == TextImageRelation.ImageAboveText)
                {
                    // Same slot rule applied vertically using the height; the icon is centred
                    // horizontally and the text starts below the slot.
                    int iconSizeComp = Math.Max(m_iconSize, (int)(m_rectText.Height * m_iconPortion));
                    int left = (m_rectText.Width - m_iconSize) / 2;
                    int top = (iconSizeComp - m_iconSize) / 2;
                    m_rectIcon = Inflate(m_rectText, new Padding(left, top, left, m_rectText.Height - iconSizeComp + top));
                    m_rectText = Inflate(m_rectText, new Padding(0, iconSizeComp, 0, 0));
                }
                else if (m_textIconRelation == TextImageRelation.TextAboveImage)
                {
                    int iconSizeComp = Math.Max(m_iconSize, (int)(m_rectText.Height * m_iconPortion));
                    int left = (m_rectText.Width - m_iconSize) / 2;
                    int top = (iconSizeComp - m_iconSize) / 2;
                    m_rectIcon = Inflate(m_rectText, new Padding(left, m_rectText.Height - iconSizeComp + top, left, top));
                    m_rectText = Inflate(m_rectText, new Padding(0, 0, 0, iconSizeComp));
                }
                else if (m_textIconRelation == TextImageRelation.Overlay)
                {
                    // The icon is only centred over the text area; the text rectangle keeps its
                    // full size and is drawn on top of the same area.
                    int left = (m_rectText.Width - m_iconSize) / 2;
                    int top = (m_rectText.Height - m_iconSize) / 2;
                    m_rectIcon = Inflate(m_rectText, new Padding(left, top, left, top));
                }
            }

            // Text should be aligned to left 3px
            m_rectText = Inflate(m_rectText, new Padding(3, 0, 0, 0));
            //
            if (BorderRadius == 0 || BorderCorners == Corners.None)
            {
                // A zero radius or no selected corners gives a plain rectangle, and the method
                // returns early after requesting a repaint.
                BorderPath.AddRectangle(m_rectBorder);
                Invalidate();
                return;
            }

            // Reuses one diameter-sized square, moving it to each corner in clockwise order:
            // top-left, top-right, bottom-right, bottom-left.
            float diameter = BorderRadius * 2;
            SizeF sizeF = new SizeF(diameter, diameter);
            RectangleF arc = new RectangleF(m_rectBorder.Location, sizeF);
            // The arc from 180° sweeping 90° traces the top-left quarter circle inside the
            // square's top-left corner.
            if ((BorderCorners & Corners.TopLeft) != 0)
            {
                BorderPath.AddArc(arc, 180, 90);
            }
            else
            {
                // A zero-length line at the exact corner point keeps the figure passing through
                // the square corner, so the next segment joins there instead of cutting
                // diagonally.
                BorderPath.AddLine(m_rectBorder.Left, m_rectBorder.Top, m_rectBorder.Left, m_rectBorder.Top);
            }
            //
            arc.X = m_rectBorder.Right - diameter;
            // The square was moved to the right edge, so the 270° start traces the top-right
            // quarter circle.
            if ((BorderCorners & Corners.TopRight) != 0)
            {
                BorderPath.AddArc(arc, 270, 90);
            }
            else
            {
                BorderPath.AddLine(m_rectBorder.Right, m_rectBorder.Top, m_rectBorder.Right, m_rectBorder.Top);
            }
            //
            arc.Y = m_rectBorder.Bottom - diameter;
            // After moving the square down, the 0° start traces the bottom-right quarter circle,
            // and the bottom-left check that follows uses 90°.
            if ((BorderCorners & Corners.BottomRight) != 0)
            {
                BorderPath.AddArc(arc, 0, 90);
            }
            else
            {
                BorderPath.AddLine(m_rectBorder.Right, m_rectBorder.Bottom, m_rectBorder.Right, m_rectBorder.Bottom);
            }
            //
            arc.X = m_rectBorder.Left;
            if ((BorderCorners & Corners.BottomLeft) != 0)
            {
                BorderPath.AddArc(arc, 90, 90);
            }
            else
            {
                BorderPath.AddLine(m_rectBorder.Left, m_rectBorder.Bottom, m_rectBorder.Left, m_rectBorder.Bottom);
            }
            //
            BorderPath.CloseFigure();
            // CloseFigure above joins the bottom-left corner back to the start, which draws the
            // left edge.
            Invalidate();
        }

        #endregion

        #region Methods for Multiple Property Changing & Double Buffering

        // Whether update process is suspended
        protected bool m_updateSuspended = false;

        /// <summary>
        /// Only disables the class's own Invalidate; setters still recalculate geometry and store
        /// values while updates are suspended.
        /// </summary>
        public void BeginUpdate()
        {
            m_updateSuspended = true;
        }

        /// <summary>
        /// Calls base.Invalidate directly, so exactly one repaint is queued for all changes made
        /// since BeginUpdate.
        /// </summary>
        public void EndUpdate()
        {
            m_updateSuspended = false;
            base.Invalidate();
        }
        #endregion

        #region DEBUG Support

        bool m_debugMode = false;

        [Category("Solvator")]
        public bool DebugMode
        {
            // Reads false outside design mode. The setter stores the value ANDed with DesignMode,
            // so enabling it at runtime stores false.
            get => DesignMode && m_debugMode;
            set
            {
                m_debugMode = DesignMode & value;
                Invalidate();
            }
        }

        #endregion

        #region Invalidation + Painting

        /// <summary>
        /// Hides Control.Invalidate instead of overriding it, so only calls made through this type
        /// respect m_updateSuspended; a call through a Control-typed reference always repaints.
        /// </summary>
        public new void Invalidate()
        {
            if (!m_updateSuspended)
                base.Invalidate();
        }

        /// <summary>
        /// Normal, and any state without its own case, falls to the default branch and uses
        /// m_brContentBack.
        /// </summary>
        protected SolidBrush CurrentContentBackBrush
        {
            get
            {
                switch (CurrentState)
                {
                    case State.Checked:
                        return m_brContentBackChecked;
                    case State.MouseOver:
                        return m_brContentBackOver;
                    case State.MouseDown:
                        return m_brContentBackDown;
                    default:
                        return m_brContentBack;
                }
            }
        }

        protected SolidBrush CurrentForeBrush
        {
            get
            {
                switch (CurrentState)
                {
                    case State.Checked:
                        return m_brForeChecked;
                    case State.MouseOver:
                        return m_brForeOver;
                    case State.MouseDown:
                        return m_brForeDown;
                    default:
                        return m_brFore;
                }
            }
        }

        /// <summary>
        /// Fills the whole path; OnPaint has already clipped to it, so a rounded corner leaves the
        /// outside transparent.
        /// </summary>
        protected void FillContentBackground(Graphics g)
        {
            g.FillPath(CurrentContentBackBrush, BorderPath);
        }

        protected virtual void DrawText(Graphics g)
        {
            // Skips drawing when icon, tag and padding leave no room, since Inflate can yield
            // empty or negative sizes.
            if (m_rectText.Width <= 0 || m_rectText.Height <= 0)
                return;

            // Draws with the current state's fore colour; alignment flags come from
            // Utils.GetTextFormatFlags.
            TextRenderer.DrawText(g, Text, Font, m_rectText, CurrentForeBrush.Color, Utils.GetTextFormatFlags(TextAlignment));

            if (DesignMode && DebugMode)
            {
                g.DrawRectangle(Pens.Lime, m_rectText);
            }
        }

        /// <summary>
        /// Counts only the measured text plus Margin and Padding, so tag, icon and border widths
        /// are not included.
        /// </summary>
        public int GetOptimalWidth()
        {
            return TextRenderer.MeasureText(Text, Font).Width + Margin.Horizontal + Padding.Horizontal;
        }

        protected virtual void DrawImage(Graphics g)
        {
            if (Image == null)
                return;

            // Stretch draws the image over the full content rectangle, ignoring its aspect ratio.
            if (ImageSizeMode == SizeMode.Stretch)
            {
                g.DrawImage(Image, m_rectContent);
                return;
            }

            // Scales by the larger image-to-content ratio so the whole image fits. Example: a
            // 200×100 image in 100×100 content gives ratios 2 and 1, so the drawn size is 100×50,
            // with wm = 0 and hm = 25.
            float widthPortion = (float)Image.Width / m_rectContent.Width;
            float heightPortion = (float)Image.Height / m_rectContent.Height;
            float maxScaleFactor = Math.Max(widthPortion, heightPortion);

            float w = Image.Width / maxScaleFactor;
            float h = Image.Height / maxScaleFactor;
            int wm = (int)((m_rectContent.Width - w) / 2f);
            int hm = (int)((m_rectContent.Height - h) / 2f);
            //
            // flush the side filling
            var br = CurrentContentBackBrush;
            // The margin bands are filled with the current content brush; each band is wm+1 or
            // hm+1 pixels, e.g. 26 for hm = 25, so it overlaps the image edge by one pixel.
            if (wm > 0)
            {
                g.FillRectangle(br, Inflate(m_rectContent, new Padding(0, 0, m_rectContent.Width - wm - 1, 0)));
                g.FillRectangle(br, Inflate(m_rectContent, new Padding(m_rectContent.Width - wm - 1, 0, 0, 0)));
            }
            if (hm > 0)
            {
                g.FillRectangle(br, Inflate(m_rectContent, new Padding(0, 0, 0, m_rectContent.Height - hm - 1)));
                g.FillRectangle(br, Inflate(m_rectContent, new Padding(0, m_rectContent.Height - hm - 1, 0, 0)));
            }
            //
            g.DrawImage(Image, Inflate(m_rectContent, new Padding(wm, hm, wm, hm)));
        }

        /// <summary>
        /// Virtual so derived controls can hide the tag by state; by default it follows TagVisible.
        /// </summary>
        protected virtual bool ShowTag
        {
            get => TagVisible;
        }

        protected void DrawTag(Graphics g)
        {
            if (ShowTag)
                g.FillRectangle(m_brTag, m_rectTag);
        }

        /// <summary>
        /// Draws only when both an icon and IconVisible are set, the same condition CalcGeometry
        /// uses to lay out m_rectIcon.
        /// </summary>
        protected void DrawIcon(Graphics g)
        {
            if (Icon != null && IconVisible)
                g.DrawImage(m_icon, m_rectIcon);
        }

        /// <summary>
        /// By default only fills the background; overrides can add the DrawImage, DrawTag, DrawIcon
        /// and DrawText helpers in the order they need.
        /// </summary>
        protected virtual void DrawContent(Graphics g)
        {
            FillContentBackground(g);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            base.OnPaint(e);
            //
            g.SmoothingMode = SmoothingMode;
            g.InterpolationMode = InterpolationMode;
            //
            if (BorderPath != null)
            {
                // Content is drawn inside the clip, and the clip is reset before stroking, so the
                // border pen is not cut in half along the path.
                g.SetClip(BorderPath);
                DrawContent(g);
                g.ResetClip();

                if (BorderThickness > 0)
                {
                    g.DrawPath(m_penBorder, BorderPath);
                }
                else
                {
                    // With no border, a 1px outline in the current content colour is drawn along
                    // the path with a temporary pen that is disposed at once.
                    using (Pen p = new Pen(CurrentContentBackBrush.Color, 1))
                    {
                        g.DrawPath(p, BorderPath);
                    }
                }
            }

            // In the designer with DebugMode on, each layout rectangle is outlined in its own
            // colour to check the geometry.
            if (DesignMode && DebugMode)
            {
                g.DrawRectangle(Pens.Magenta, m_rectBounds);
                g.DrawRectangle(Pens.Red, m_rectBorder);
                g.DrawRectangle(Pens.Yellow, m_rectContent);
                if (m_tagVisible)
                    g.DrawRectangle(Pens.Lime, m_rectTag);
                if (m_iconVisible)
                    g.DrawRectangle(Pens.Lime, m_rectIcon);
                g.DrawRectangle(Pens.Lime, m_rectText);
            }
        }

        #endregion

        #region Dispose & Component Designer generated code
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container only when called from Dispose(), not from a
            // finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Sets designer defaults for colour, font, name and size; the constructor overrides
        /// ForeColor immediately afterwards.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.BackColor = System.Drawing.Color.Transparent;
            this.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.ForeColor = Color.FromArgb(239, 231, 212);
            this.Name = "RoundControlBase";
            this.Size = new System.Drawing.Size(93, 36);
            this.ResumeLayout(false);
        }
        #endregion

    }
}
