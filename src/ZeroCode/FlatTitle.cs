/*
 * Provides a large bold title label that serves as a form's caption bar. Dragging it with the left
 * button moves the hosting form, and double-clicking toggles the form between maximized and
 * normal.
 */
namespace Solvator.Controls.ZeroCode {
    using System;
    using System.Drawing;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    public class FlatTitle : FlatLabel {
        /// <summary>
        /// Sending WM_NCLBUTTONDOWN with HT_CAPTION tells Windows the left button went down on the
        /// caption, which starts Windows' own window-move loop.
        /// </summary>
        public const int WM_NCLBUTTONDOWN = 0xA1;
        public const int HT_CAPTION = 0x2;
        [DllImport("user32.dll")]
        public static extern int SendMessage(IntPtr hWnd, int Msg, int wParam, int lParam);
        [DllImport("user32.dll")]
        public static extern bool ReleaseCapture();
        private Form targetForm = null;
        public FlatTitle() {
            this.Font = new System.Drawing.Font("Segoe UI", 24F, System.Drawing.FontStyle.Bold);
            this.MouseEnter += (object o, EventArgs e) => {
                this.Cursor = Cursors.SizeAll;
            };
            this.MouseLeave += (object o, EventArgs e) => {
                this.Cursor = Cursors.Default;
            };

            this.MouseMove += (object o, MouseEventArgs e) => {
                if (e.Button == MouseButtons.Left) {
                    if (this.targetForm == null) this.targetForm = this.FindForm();
                    // Mouse capture must be released first; otherwise the label keeps the mouse
                    // and the form never receives the caption drag.
                    ReleaseCapture();
                    SendMessage(targetForm.Handle, WM_NCLBUTTONDOWN, HT_CAPTION, 0);
                }
            };

            this.MouseDoubleClick += (object o, MouseEventArgs e) => {
                if (e.Button == MouseButtons.Left) {
                    // The form is looked up once and cached, the same way as in the drag handler.
                    if (this.targetForm == null) this.targetForm = this.FindForm();
                    targetForm.WindowState = targetForm.WindowState == FormWindowState.Maximized ? FormWindowState.Normal : FormWindowState.Maximized;
                }
            };
        }
    }
}
