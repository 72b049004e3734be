/*
 * Lists the public instance properties of the assigned object as rows of a name label and a text
 * box that shows the value's ToString text. Assigning SelectedObject disposes the old rows and
 * builds new ones. A property whose descriptor is missing or not browsable gets no row. Errors
 * while building are logged, and rows made before the error stay.
 */
using LotusAPI;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace Solvator.Controls
{
    public partial class AdvancedPropertyGridView : UserControl
    {
        private object _obj = null;

        public AdvancedPropertyGridView()
        {
            InitializeComponent();
        }

        public object SelectedObject 
        { 
            get => _obj; 
            set
            {
                // Every assignment rebuilds the rows, even when the same object is assigned again.
                _obj = value;
                SetupView();
            }
        }

        private void SetupView()
        {
            try
            {
                AutoScroll = true;
                // Disposing a row also takes it out of Controls and frees its label and text box.
                for (int i = Controls.Count - 1; i >= 0; i--) Controls[i].Dispose();
                Controls.Clear();
                // A null object leaves the view empty.
                if (_obj == null) return;

                Type t = _obj.GetType();
                PropertyInfo[] pis = t.GetProperties();
                PropertyDescriptorCollection cs = TypeDescriptor.GetProperties(_obj);
                foreach (PropertyInfo pi in pis)
                {
                    // An attribute that is absent comes back as its default, so unmarked
                    // properties count as browsable. Indexers and static properties have no
                    // descriptor and are skipped.
                    BrowsableAttribute ba = (BrowsableAttribute)cs[pi.Name]?.Attributes[typeof(BrowsableAttribute)];
                    
                    if (ba == null || !ba.Browsable)
                    {
                        continue;
                    }

                    Panel panel = new Panel();
                    panel.AutoSize = false;
                    panel.Height = Font.Height;
                    panel.Dock = DockStyle.Top;
                    Controls.Add(panel);

                    Label l = new Label();
                    l.AutoSize = true;
                    l.Text = pi.Name;
                    l.Dock = DockStyle.Left;
                    panel.Controls.Add(l);

                    TextBox v = new TextBox();
                    // A null value leaves the text box empty.
                    v.Text = pi.GetValue(_obj)?.ToString();
                    v.Dock = DockStyle.Fill;
                    panel.Controls.Add(v);
                    // Moves the fill-docked text box to the front of the z-order, so the
                    // left-docked label keeps its width.
                    v.BringToFront();
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex.Message);
            }

           
        }
    }
}
