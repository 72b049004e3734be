/*
 * Serves as a base for user controls that paint themselves. It turns on user painting with double
 * buffering and applies the chosen smoothing and interpolation modes to each paint's Graphics.
 * After every resize it calls the overridable CalcGeometry. Derived controls put size-dependent
 * shapes in CalcGeometry and call base.OnPaint before drawing, so the modes are already set.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Drawing;
using System.ComponentModel;

namespace Solvator.Controls
{
    public class FlatControlBase : UserControl
    {
        InterpolationMode m_interpolationMode = InterpolationMode.High;
        [Category("Solvator"), Browsable(false)]
        public virtual InterpolationMode InterpolationMode
        {
            get { return m_interpolationMode; }
            set { m_interpolationMode = value; Invalidate(); }
        }

        SmoothingMode m_smoothingMode = SmoothingMode.HighQuality;
        [Category("Solvator"), Browsable(false)]
        public virtual SmoothingMode SmoothingMode
        {
            get { return m_smoothingMode; }
            set { m_smoothingMode = value; Invalidate(); }
        }




        public FlatControlBase()
        {
            InitializeComponent();

            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            CalcGeometry();
        }

        /// <summary>
        /// This empty hook is overridden by derived classes to rebuild shapes from the new size.
        /// </summary>
        protected virtual void CalcGeometry()
        {

        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            var G = e.Graphics;

            G.SmoothingMode = SmoothingMode;
            G.InterpolationMode = InterpolationMode;
        }

        /// <summary>
        /// The designer container is disposed only on an explicit Dispose, not during finalization.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components = null;
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // FlatControlBase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 21F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(239)))), ((int)(((byte)(231)))), ((int)(((byte)(212)))));
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Name = "FlatControlBase";
            this.Size = new System.Drawing.Size(166, 42);
            this.ResumeLayout(false);
        }
    }
}
