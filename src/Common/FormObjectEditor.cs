/*
 * Shows one object in a flat property grid that fills a 400 by 480 dialog centred on its parent,
 * titled with the object's ToString text.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Solvator.Controls.Common
{
    /// <summary>
    /// A dialog with a property grid on one object; edits made there change the object itself.
    /// </summary>
    public class FormObjectEditor : Form
    {
        private FlatPropertyGrid pgrid;

        public FormObjectEditor(object obj)
        {
            InitializeComponent();
            pgrid.SelectedObject = obj;
            Text = obj?.ToString();
        }

        private void InitializeComponent()
        {
            this.pgrid = new FlatPropertyGrid();
            this.SuspendLayout();
            // 
            // pgrid
            // 
            this.pgrid.Dock = DockStyle.Fill;
            this.pgrid.Name = "pgrid";
            // 
            // FormObjectEditor
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.FromArgb(0, 33, 44);
            this.ClientSize = new Size(400, 480);
            this.Controls.Add(this.pgrid);
            this.Name = "FormObjectEditor";
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }
    }
}
