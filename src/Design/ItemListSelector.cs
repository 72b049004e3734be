/*
 * Drop-down list shown by a property editor. The constructor fills the list box with the given
 * strings, preselects idx when it is in range, and closes the editor's drop-down on the next
 * selection change. The editor then reads SelectedIndex or SelectedItem.
 */
using LotusAPI;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace Solvator.Controls.Design
{
    public class ItemListSelector : System.Windows.Forms.UserControl
    {
        private FlatListBox lb;

        public int SelectedIndex
        {
            get => lb.SelectedIndex;
        }

        public string SelectedItem
        {
            // Needs a selection: at SelectedIndex -1 the Items indexer throws.
            get => lb.Items[SelectedIndex].ToString();
        }


        #region Window Form Designer generated code

        IWindowsFormsEditorService _editorService = null;
        public ItemListSelector(IWindowsFormsEditorService editorService, List<string> items, int idx)
        {
            InitializeComponent();
            _editorService = editorService;
            lb.Items.AddRange(items.ToArray());
            // An idx of -1, or of items.Count or more, leaves nothing selected.
            if (idx >= 0 && idx < lb.Items.Count)
                lb.SelectedIndex = idx;
            // Subscribed after the preselection, so setting idx does not close the drop-down
            // before the user picks.
            lb.SelectedIndexChanged += Lb_SelectedIndexChanged;
        }

        private void Lb_SelectedIndexChanged(object sender, EventArgs e)
        {
            _editorService?.CloseDropDown();
        }

        #region Component Designer generated code
        //Required by Windows Form Designer
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        //NOTE: The following procedure is required by the Window Form Designer
        //It can be modified using the Window Form Designer.  
        //Do not modify it using the code editor.
        private void InitializeComponent()
        {
            this.lb = new FlatListBox();
            this.SuspendLayout();
            // 
            // lb
            // 
            this.lb.BackColor = System.Drawing.Color.FromArgb(0, 33, 44);
            this.lb.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lb.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lb.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.lb.ForeColor = System.Drawing.Color.FromArgb(145, 161, 161);
            this.lb.FormattingEnabled = true;
            this.lb.IntegralHeight = false;
            this.lb.ItemHeight = 21;
            this.lb.Location = new System.Drawing.Point(1, 1);
            this.lb.Name = "lb";
            this.lb.Size = new System.Drawing.Size(207, 145);
            this.lb.TabIndex = 0;
            // 
            // ItemListSelector
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(86, 110, 118);
            this.Controls.Add(this.lb);
            this.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Name = "ItemListSelector";
            this.Padding = new System.Windows.Forms.Padding(1);
            this.Size = new System.Drawing.Size(209, 147);
            this.ResumeLayout(false);
        }
        #endregion
        #endregion


    }
}
