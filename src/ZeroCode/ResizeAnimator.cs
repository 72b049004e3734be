/*
 * A component that animates the width or height of ActivationTarget between MinSize and MaxSize,
 * changing it by Speed pixels every Interval milliseconds. In MouseClick mode a click on
 * ActivationSource toggles the direction; in MouseEnterLeave mode entering grows the target and
 * leaving shrinks it. Toggle, Grow and Shrink all set the shared _shrink flag and call
 * doAnimation, an async loop on the UI thread that Busy limits to one at a time. A call made while
 * a loop is running only changes _shrink, which the running loop picks up on its next step.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace Solvator.Controls.ZeroCode
{
    public partial class ResizeAnimator : Component
    {
        public enum ResizeType
        {
            Width,
            Height
        }

        public enum ActivationType
        {
            MouseEnterLeave,
            MouseClick
        }

        [Category("Solvator")]
        public Control ActivationTarget { get; set; } = null;

        [Category("Solvator")]
        public ResizeType Orientation { get; set; } = ResizeType.Width;

        [Category("Solvator")]
        public ActivationType Activation { get; set; } = ActivationType.MouseClick;

        /// <summary>
        /// Pixels added or removed per step; with the defaults, growing from 50 to 250 takes four
        /// steps if the parent is at least 250 wide.
        /// </summary>
        [Category("Solvator")]
        public int Speed { get; set; } = 50;
        [Category("Solvator")]
        public int Interval { get; set; } = 20;
        [Category("Solvator")]
        public int MinSize { get; set; } = 50;
        [Category("Solvator")]
        public int MaxSize { get; set; } = 250;
        /// <summary>
        /// Milliseconds, counted from the start of the loop, to wait before shrinking begins; used
        /// only in MouseEnterLeave mode.
        /// </summary>
        [Category("Solvator")]
        public int ShrinkDelay { get; set; } = 0;
        [Category("Solvator")]
        public int GrowDelay { get; set; } = 0;

        /// <summary>
        /// Direction of the current or next animation; true means shrink. Toggle flips it, so the
        /// first click after construction shrinks the target.
        /// </summary>
        bool _shrink = false;
        /// <summary>
        /// True while the doAnimation loop is running; it is set and cleared only by that loop.
        /// </summary>
        public bool Busy { get; protected set; } = false;
        /// <summary>
        /// Time since the current loop started, compared against ShrinkDelay and GrowDelay.
        /// </summary>
        Stopwatch _sw = new Stopwatch();
        Control _activationSource = null;
        [Category("Solvator")]
        public Control ActivationSource
        {
            get => _activationSource;
            set
            {
                // The previous source stops triggering resizes. Detaching first also keeps each
                // handler attached once when the same control is assigned again.
                if (_activationSource != null)
                {
                    _activationSource.MouseClick -= _activationSource_MouseClick;
                    _activationSource.MouseEnter -= _activationSource_MouseEnter;
                    _activationSource.MouseLeave -= _activationSource_MouseLeave;
                }
                _activationSource = value;
                if (_activationSource == null) return;
                _activationSource.MouseClick += _activationSource_MouseClick;
                _activationSource.MouseEnter += _activationSource_MouseEnter;
                _activationSource.MouseLeave += _activationSource_MouseLeave;
            }
        }

        public ResizeAnimator()
        {
            InitializeComponent();
        }

        public ResizeAnimator(IContainer container) : this()
        {
            container.Add(this);
        }

        private void _activationSource_MouseLeave(object sender, EventArgs e)
        {
            if (Activation == ActivationType.MouseEnterLeave)
            {
                Shrink();
            }
        }

        private void _activationSource_MouseEnter(object sender, EventArgs e)
        {
            if (Activation == ActivationType.MouseEnterLeave)
            {
                Grow();
            }
        }

        private void _activationSource_MouseClick(object sender, MouseEventArgs e)
        {
            if (Activation == ActivationType.MouseClick)
            {
                Toggle();
            }
        }

        public void Toggle()
        {
            _shrink = !_shrink;
            doAnimation();
        }
        
        public void Grow()
        {
            _shrink = false;
            doAnimation();
        }

        public void Shrink()
        {
            _shrink = true;
            doAnimation();
        }

        async void doAnimation()
        {
            // A running loop already reads _shrink on each step, so changing the flag is enough
            // and a second loop is not started.
            if (Busy) return;

            Busy = true;
            _sw.Restart();
            while (true)
            {
                var t = _sw.ElapsedMilliseconds;

                // The delay task is created before this step's resizing, so the resizing counts
                // toward Interval instead of adding to it.
                var delay = Task.Delay(Interval);
                // Clearing ActivationTarget during an animation ends the loop on its next step.
                if (ActivationTarget == null) break;
                if (_shrink)
                {
                    // During the delay window the loop only waits; if _shrink changes meanwhile,
                    // the next iteration follows the new direction.
                    if ((Activation == ActivationType.MouseEnterLeave) && (t < ShrinkDelay))
                    {
                        await delay;
                        continue;
                    }
                    if (Orientation == ResizeType.Width)
                    {
                        ActivationTarget.Width -= Speed;
                        // MinSize is clamped to at least 0; for example, with width 80, Speed 50
                        // and MinSize 50, one step gives 30, which is then set to 50 and ends the
                        // loop.
                        if (ActivationTarget.Width <= Math.Max(0, MinSize))
                        {
                            ActivationTarget.Width = Math.Max(0, MinSize);
                            break;
                        }
                    }
                    else if (Orientation == ResizeType.Height)
                    {
                        ActivationTarget.Height -= Speed;
                        if (ActivationTarget.Height <= Math.Max(0, MinSize))
                        {
                            ActivationTarget.Height = Math.Max(0, MinSize);
                            break;
                        }
                    }
                }
                else
                {
                    if ((Activation == ActivationType.MouseEnterLeave) && (t < GrowDelay))
                    {
                        await delay;
                        continue;
                    }
                    if (Orientation == ResizeType.Width)
                    {
                        ActivationTarget.Width += Speed;
                        // The upper limit is the smaller of MaxSize and the parent's size; with
                        // MaxSize 250 and a parent 200 wide, growth stops at 200. This reads
                        // ActivationTarget.Parent, so the target needs a parent while it grows.
                        if (ActivationTarget.Width >= Math.Min(MaxSize, ActivationTarget.Parent.Width))
                        {
                            ActivationTarget.Width = Math.Min(MaxSize, ActivationTarget.Parent.Width);
                            break;
                        }
                    }
                    else if (Orientation == ResizeType.Height)
                    {
                        ActivationTarget.Height += Speed;
                        if (ActivationTarget.Height >= Math.Min(MaxSize, ActivationTarget.Parent.Height))
                        {
                            ActivationTarget.Height = Math.Min(MaxSize, ActivationTarget.Parent.Height);
                            break;
                        }
                    }
                }
                await delay;
            }
            // Reached through a break; clearing Busy lets the next Toggle, Grow or Shrink start a
            // new loop.
            Busy = false;
        }
    }
}
