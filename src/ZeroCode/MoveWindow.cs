/*
 * A non-visual component that lets a chosen control act as a title bar for its form. Assigning
 * Source subscribes to that control's mouse events and sets TargetForm to the form that contains
 * it at that moment. A left-button drag then hands the move to Windows, a left double-click
 * toggles between maximized and normal, and hovering shows a move cursor on the form.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Solvator.Controls.ZeroCode
{
    public partial class MoveWindow : Component
    {
        /// <summary>
        /// Sending WM_NCLBUTTONDOWN with HT_CAPTION makes Windows treat the press as one on the
        /// form's caption, so the system's own window-move handling drags the form.
        /// </summary>
        public const int WM_NCLBUTTONDOWN = 0xA1;
        public const int HT_CAPTION = 0x2;
        [DllImportAttribute("user32.dll")]
        public static extern int SendMessage(IntPtr hWnd,
                         int Msg, int wParam, int lParam);
        [DllImportAttribute("user32.dll")]
        public static extern bool ReleaseCapture();

        [Category("Solvator"), Description("Set the form control that will move")]
        public Form TargetForm { get; set; } = null;

        Control _src = null;
        [Category("Solvator"), Description("Set the source control that generates the mouse move event")]
        public Control Source { 
            get => _src; 
            set
            {
                // The previous source stops moving the form. Detaching first also means that
                // assigning the same control twice never subscribes it twice.
                if (_src != null)
                {
                    _src.MouseMove -= _src_MouseMove;
                    _src.MouseDoubleClick -= _src_MouseDoubleClick;
                    _src.MouseEnter -= _src_MouseEnter;
                    _src.MouseLeave -= _src_MouseLeave;
                }
                _src = value;
                if (_src == null) return;
                // FindForm returns null while the control is not yet on a form; every handler then
                // returns early until TargetForm is set directly.
                TargetForm = _src.FindForm();
                _src.MouseMove += _src_MouseMove;
                _src.MouseDoubleClick += _src_MouseDoubleClick;
                _src.MouseEnter += _src_MouseEnter;
                _src.MouseLeave += _src_MouseLeave;
            } 
        }

        public MoveWindow()
        {
            InitializeComponent();
        }

        public MoveWindow(IContainer container) : this()
        {
            container.Add(this);
        }

        private void _src_MouseLeave(object sender, EventArgs e)
        {
            if (TargetForm == null) return;
            TargetForm.Cursor = Cursors.Default;
        }

        private void _src_MouseEnter(object sender, EventArgs e)
        {
            if (TargetForm == null) return;
            TargetForm.Cursor = Cursors.SizeAll;
        }

        private void _src_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                if (TargetForm == null) return;
                // Flips between Maximized and Normal; a minimized form becomes maximized.
                TargetForm.WindowState = TargetForm.WindowState == FormWindowState.Maximized ? FormWindowState.Normal : FormWindowState.Maximized;
            }
        }

        private void _src_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                if (TargetForm == null) return;
                // Mouse capture held by the source control is released first, so the caption press
                // sent next can start the system move instead of the source keeping the mouse.
                ReleaseCapture();
                SendMessage(TargetForm.Handle, WM_NCLBUTTONDOWN, HT_CAPTION, 0);
            }
        }
    }
}
