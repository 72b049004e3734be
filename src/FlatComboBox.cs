/*
 * Draws a drop-down-list combo box by hand. The closed box is composed in an off-screen bitmap and
 * copied to the screen in one call, while list rows are painted through the owner-draw DrawItem
 * event. CalcGeometry rebuilds the arrow path, the bitmap and its Graphics whenever the size
 * changes. OnPaint draws on that shared buffer, so painting waits until a buffer exists. The
 * button and border colour setters call Invalidate, while the item-list colours are only read when
 * rows draw.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Solvator.Controls.Design;
using Solvator.Controls;
using System.ComponentModel;
using System.Drawing.Drawing2D;

namespace Solvator.Controls
{

    [Designer(typeof(FlatControlDesigner))]
    public class FlatComboBox : ComboBox
    {
        Bitmap _bmp = null;
        Graphics _g = null;

        public const int WM_PAINT = 0x000F;

        /// <summary>
        /// The button strip is one pixel wider than the system scroll-bar arrow; the strip, the
        /// arrow path and the text rectangle are all measured from this width.
        /// </summary>
        int btWidth = SystemInformation.HorizontalScrollBarArrowWidth + 1;

        Color m_btBackColor = Color.FromArgb(0, 55, 66);
        [Category("Solvator"), Editor(typeof(NiceColorPaletteEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public Color ButtonBackColor
        {
            get { return m_btBackColor; }
            set { m_btBackColor = value; Invalidate(); }
        }

        Color m_btForeColor = Color.FromArgb(239, 231, 212);
        [Category("Solvator"), Editor(typeof(NiceColorPaletteEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public Color ButtonForeColor
        {
            get { return m_btForeColor; }
            set { m_btForeColor = value; Invalidate(); }
        }

        Color m_borderColor = Color.FromArgb(85, 110, 118);
        [Category("Solvator"), Editor(typeof(NiceColorPaletteEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public Color BorderColor
        {
            get { return m_borderColor; }
            set { m_borderColor = value; Invalidate(); }
        }

        /// <summary>
        /// Rebuilds the arrow triangle and the off-screen buffer for the current size, disposing
        /// the old objects before replacing them. A zero or negative size returns early, because a
        /// Bitmap cannot be created with a zero width or height.
        /// </summary>
        private void CalcGeometry()
        {
            try
            {
                if (Width <= 0 || Height <= 0)
                    return;
                m_arrowPaths?.Dispose();
                m_arrowPaths = new GraphicsPath();
                // With btWidth 18, Width 121 and Height 21, integer division gives a top edge from
                // (109,7) to (115,7) and an apex at (112,13). This makes a downward triangle
                // centred on the button strip, which spans x 103 to 121.
                m_arrowPaths.AddLine(Width - (2 * btWidth / 3), Height / 2 - btWidth / 6, Width - (btWidth / 3), Height / 2 - btWidth / 6);
                m_arrowPaths.AddLine(Width - (btWidth / 3), Height / 2 - btWidth / 6, Width - (btWidth / 2), Height / 2 + btWidth / 6);
                m_arrowPaths.CloseFigure();
                //
                //  Buffer creation
                //
                _bmp?.Dispose();
                _g?.Dispose();

                // The buffer matches the control size exactly, so OnPaint can copy it unscaled at
                // the origin.
                _bmp = new Bitmap(Width, Height);
                _g = Graphics.FromImage(_bmp);
                //
                _g.SmoothingMode = SmoothingMode.HighQuality;
                _g.PixelOffsetMode = PixelOffsetMode.HighQuality;
                _g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            }
            catch
            {
            }
        }


        /// <summary>
        /// UserPaint sends painting of the closed box to OnPaint, while OwnerDrawFixed keeps the
        /// list rows painted through DrawItem. DropDownList allows no typing, so Text shows the
        /// selected item. CalcGeometry is called here because the Size set in InitializeComponent
        /// is applied before the SizeChanged handler is attached.
        /// </summary>
        public FlatComboBox()
        {
            InitializeComponent();
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.UserPaint, true);

            DrawMode = DrawMode.OwnerDrawFixed;
            Cursor = Cursors.Hand;
            DropDownStyle = ComboBoxStyle.DropDownList;
            SizeChanged += (o, e) => CalcGeometry();
            DrawItem += FlatComboBox_DrawItem;
            CalcGeometry();
        }


        /// <summary>
        /// These auto-properties do not call Invalidate, so new values only show the next time list
        /// rows are drawn.
        /// </summary>
        [Category("Solvator"), Editor(typeof(NiceColorPaletteEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public Color ItemListBackColor { get; set; } = Color.FromArgb(0, 55, 66);
        [Category("Solvator"), Editor(typeof(NiceColorPaletteEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public Color ItemListForeColor { get; set; } = Color.FromArgb(146, 161, 161);
        [Category("Solvator"), Editor(typeof(NiceColorPaletteEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public Color ItemListSelectedBackColor { get; set; } = Color.FromArgb(0, 141, 212);
        [Category("Solvator"), Editor(typeof(NiceColorPaletteEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public Color ItemListSelectedForeColor { get; set; } = Color.FromArgb(0, 22, 33);

        /// <summary>
        /// Paints one list row, using the selected colour pair when the row is highlighted and the
        /// normal pair otherwise. A negative index means there is no item to draw and is skipped.
        /// Text is inset two pixels from the row's top-left corner.
        /// </summary>
        private void FlatComboBox_DrawItem(object sender, DrawItemEventArgs e)
        {
            if (Width <= 0 || Height <= 0)
                return;
            if (e.Index < 0) return;

            if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
            {

                using (SolidBrush B = new SolidBrush(ItemListSelectedBackColor))
                {
                    using (SolidBrush B2 = new SolidBrush(ItemListSelectedForeColor))
                    {
                        e.Graphics.FillRectangle(B, e.Bounds);
                        e.Graphics.DrawString(GetItemText(Items[e.Index]), this.Font, B2, new Rectangle(e.Bounds.X + 2, e.Bounds.Y + 2, e.Bounds.Width, e.Bounds.Height));
                    }
                }
            }
            else
            {
                using (SolidBrush B = new SolidBrush(ItemListBackColor))
                {
                    using (SolidBrush B2 = new SolidBrush(ItemListForeColor))
                    {
                        e.Graphics.FillRectangle(B, e.Bounds);
                        e.Graphics.DrawString(GetItemText(Items[e.Index]), this.Font, B2, new Rectangle(e.Bounds.X + 2, e.Bounds.Y + 2, e.Bounds.Width, e.Bounds.Height));
                    }
                }
            }
        }


        GraphicsPath m_arrowPaths = new GraphicsPath();

        /// <summary>
        /// Base runs first, so the DrawItem handler has painted the row before any repaint of the
        /// closed box is requested.
        /// </summary>
        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            base.OnDrawItem(e);
            if ((e.State & DrawItemState.Selected) == DrawItemState.Selected && (e.State & DrawItemState.ComboBoxEdit) == 0)
            {
                // Repaints the closed box whenever a list item draws as selected, so the shown text
                // follows the highlighted item. The closed box's own item (Mono draws it while
                // painting) would repaint without end.
                this.Invalidate();
            }
        }

        /// <summary>
        /// Layers the closed box in the shared buffer: background, button strip, arrow, border,
        /// then the current Text. The finished buffer is copied to the screen in one call. It
        /// returns early until CalcGeometry has created the buffer Graphics.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            try
            {
                if (Width <= 0 || Height <= 0)
                    return;

                if (_g == null)
                    return;

                Graphics G = e.Graphics;

                //
                //  Back
                //
                _g.Clear(BackColor);
                //
                //  Button Back
                //
                using (SolidBrush B = new SolidBrush(ButtonBackColor))
                {
                    _g.FillRectangle(B, Width - btWidth, 0, btWidth, Height);
                }
                //
                //  Button Arrow
                //
                using (SolidBrush B = new SolidBrush(ButtonForeColor))
                {
                    _g.SmoothingMode = SmoothingMode.HighQuality;
                    _g.FillPath(B, m_arrowPaths);
                }
                //
                //  Border
                //
                using (Pen p = new Pen(BorderColor))
                {
                    // Using Width - 1 and Height - 1 keeps the pen's right and bottom edges inside
                    // the bitmap.
                    _g.DrawRectangle(p, 0, 0, Width - 1, Height - 1);
                }

                //
                // TEXT
                //
                using (SolidBrush B = new SolidBrush(this.ForeColor))
                {
                    
                    StringFormat format = new StringFormat();
                    format.Alignment = StringAlignment.Near;
                    format.LineAlignment = StringAlignment.Center;

                    // Text is left-aligned and vertically centred, and its rectangle stops where
                    // the button strip begins.
                    _g.DrawString(this.Text, this.Font, B, new Rectangle(1, 1, Width - btWidth, Height-2), format);
                    format.Dispose();
                }


                //
                // Render buffer
                //
                G.DrawImageUnscaled(_bmp, 0, 0);
            }
            catch
            {
            }
 
        }

        /// <summary>
        /// Sets the default font, colours, flat style and size, all of which callers may override
        /// after construction.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // FlatComboBox
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(44)))), ((int)(((byte)(55)))));
            this.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(239)))), ((int)(((byte)(231)))), ((int)(((byte)(212)))));
            this.Size = new System.Drawing.Size(121, 21);
            this.ResumeLayout(false);
        }


    }
}
