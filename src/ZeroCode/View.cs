/*
 * A control that draws text and lines into a cached bitmap from a queue of draw commands. AddText,
 * DrawText and DrawLine queue TextCmd and LineCmd objects, and AddText places its text on a grid
 * whose cursor moves right by the column width and down on NewRow. Each paint replays the queue
 * onto the bitmap, empties the queue and copies the bitmap to the screen. Drawn results therefore
 * build up across paints until Begin or Clear wipes them, and nothing here invalidates the
 * control, so the caller must.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Solvator.Controls.ZeroCode
{
    public class View : UserControl
    {
        Bitmap _bmp = null;
        List<IDrawCmd> _cmds = new List<IDrawCmd>();
        int _x = 0;
        int _y = 0;
        int _row_height = 18;
        int _col_width = 128;
        int _margin = 5;
        public View()
        {
            // Background erasing is skipped because OnPaint covers the whole control with the
            // bitmap.
            this.SetStyle(ControlStyles.Opaque, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            // The bitmap has the old size, so it is dropped and rebuilt at the new size on the
            // next paint; what was drawn into it is lost.
            _bmp?.Dispose();
            _bmp = null;

            base.OnSizeChanged(e);
        }

        public void Begin(int margin = 5)
        {
            _x = margin;
            _y = margin;
            _margin = margin;

            Clear();
        }

        public void SetRowHeight(int row_height)
        {
            _row_height = row_height;
        }

        public void SetColWidth(int col_width)
        {
            _col_width = col_width;
        }

        public void NewRow(int row_height = -1, int col_width = -1)
        {
            // The move down uses the current row height, and the arguments, when 0 or more, apply
            // only afterwards; for example, with height 18, NewRow(30) moves down 18 and sets 30
            // for the next row.
            _y += _row_height;
            _x = _margin;

            if (row_height >= 0)
                _row_height = row_height;
            if (col_width >= 0)
                _col_width = col_width;
        }

        public void AddText(string text, Font font, Color color)
        {
            // With margin 5 and column width 128, three calls in a row place text at x 5, 133 and
            // 261.
            _cmds.Add(new TextCmd() { Text = text, Font = font, Color = color, X = _x, Y = _y });
            _x += _col_width;
        }

        /// <summary>
        /// Draws at absolute coordinates and leaves the grid cursor unchanged.
        /// </summary>
        public void DrawText(string text, Font font, Color color, int x, int y) => 
            _cmds.Add(new TextCmd() { Text = text, Font = font, Color = color, X = x, Y = y });

        public void DrawLine(int x1, int y1, int x2, int y2, Color color, int thickness) =>
            _cmds.Add(new LineCmd() { X1 = x1, Y1 = y1, X2 = x2, Y2 = y2, Color = color, Thickness = thickness});

        public void Clear()
        {
            // A bitmap of the right size is kept and filled with BackColor; otherwise it is
            // dropped, and the next paint makes a fresh one. Queued commands are kept in both
            // cases.
            if (_bmp != null && _bmp.Width == Width && _bmp.Height == Height)
            {
                using (var g = Graphics.FromImage(_bmp))
                    g.Clear(BackColor);
            }
            else _bmp = null;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = null;
            if (_bmp == null)
            {
                _bmp = new Bitmap(Width, Height);
                g = Graphics.FromImage(_bmp);
                g.Clear(BackColor);
            }
            else g = Graphics.FromImage(_bmp);
            foreach (var cmd in _cmds)
            {
                cmd.Draw(g);
            }
            // Commands are drawn once and then removed; their result stays in the bitmap for later
            // paints.
            _cmds.Clear();
            g.Dispose();

            e.Graphics.DrawImage(_bmp, 0, 0);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // View
            // 
            this.Font = new System.Drawing.Font("Consolas", 14F);
            this.Name = "View";
            this.ResumeLayout(false);

        }

        /// <summary>
        /// One queued drawing operation, replayed onto the bitmap's Graphics.
        /// </summary>
        internal interface IDrawCmd
        {
            void Draw(Graphics g);
        }

        internal class TextCmd : IDrawCmd
        {
            public string Text { get; set; }
            public int X { get; set; }
            public int Y { get; set; }
            public Color Color { get; set; }
            public Font Font { get; set; }

            public void Draw(Graphics g)
            {
                // A brush is created and disposed for each command; the Font is left for the
                // caller to dispose.
                using (var brush = new SolidBrush(Color)) 
                    g.DrawString(Text, Font, brush, X, Y);
            }
        }

        internal class LineCmd : IDrawCmd
        {
            public int X1 { get; set; }
            public int Y1 { get; set; }
            public int X2 { get; set; }
            public int Y2 { get; set; }
            public Color Color { get; set; }
            public int Thickness { get; set; }

            public void Draw(Graphics g)
            {
                using (var pen = new Pen(Color, Thickness))
                    g.DrawLine(pen, X1, Y1, X2, Y2);
            }
        }
    }
}
