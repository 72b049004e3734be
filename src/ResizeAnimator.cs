/*
 * Animates the width or height of one control in fixed steps, started by mouse events on another
 * control. Assigning ActivationSource subscribes to that control's click, enter and leave events.
 * Depending on Activation, the handlers call Grow, Shrink or Toggle, which set the direction flag
 * and start the timer. On each tick the tick handler waits out the enter/leave delay, moves the
 * size by Speed, and stops the timer at MinSize or MaxSize. The direction flag, the elapsed
 * counter and the timer are the state shared between the event handlers and the tick handler.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Solvator.Controls
{
    public partial class ResizeAnimator : Component
    {
        public enum ActivationType
        {
            MouseEnterLeave,
            MouseClick
        }

        public enum ResizeType
        {
            Width,
            Height
        }

        /// <summary>
        /// Kept private so that handlers are only ever attached or detached through the
        /// ActivationSource setter.
        /// </summary>
        Control _activationSource;
        /// <summary>
        /// True moves toward MinSize and false toward MaxSize; it starts false, so the first click
        /// shrinks the target.
        /// </summary>
        bool _shrink;
        /// <summary>
        /// Milliseconds since the last Grow or Shrink, compared against ShrinkDelay or GrowDelay.
        /// </summary>
        int _elapsed;
        readonly Timer _tmr = new Timer();

        public ResizeAnimator(IContainer container) : this()
        {
            container.Add(this);
        }

        public ResizeAnimator()
        {
            InitializeComponent();

            // Also the default value of Interval, and the step that the tick handler adds to
            // _elapsed.
            _tmr.Interval = 10;

            _tmr.Tick += (o, e) =>
            {
                // Stopping here keeps a timer that has no target from ticking forever.
                if (ActivationTarget == null)
                {
                    _tmr.Stop();
                    return;
                }

                // With Interval 10 and ShrinkDelay 500, the 50th tick after Shrink brings _elapsed
                // to 500 and is the first tick to move the target.
                _elapsed += _tmr.Interval;

                if (_shrink)
                {
                    // The delays apply only to enter/leave activation. Toggle never resets _elapsed,
                    // so click activation moves on the first tick.
                    if (Activation == ActivationType.MouseEnterLeave && _elapsed < ShrinkDelay)
                    {
                        return;
                    }

                    if (Orientation == ResizeType.Width)
                    {
                        // A step can overshoot, so it is clamped: a width of 80 with Speed 35
                        // becomes 45, is set to MinSize 60, and the animation ends.
                        ActivationTarget.Width -= Speed;
                        if (ActivationTarget.Width <= MinSize)
                        {
                            ActivationTarget.Width = MinSize;
                            _tmr.Stop();
                            return;
                        }
                    }
                    else if (Orientation == ResizeType.Height)
                    {
                        ActivationTarget.Height -= Speed;
                        if (ActivationTarget.Height <= MinSize)
                        {
                            ActivationTarget.Height = MinSize;
                            _tmr.Stop();
                            return;
                        }
                    }
                }
                else
                {
                    if (Activation == ActivationType.MouseEnterLeave && _elapsed < GrowDelay)
                    {
                        return;
                    }

                    if (Orientation == ResizeType.Width)
                    {
                        // For example, a width of 190 plus Speed 35 gives 225, which is clamped to
                        // MaxSize 200.
                        ActivationTarget.Width += Speed;
                        if (ActivationTarget.Width >= MaxSize)
                        {
                            ActivationTarget.Width = MaxSize;
                            _tmr.Stop();
                            return;
                        }
                    }
                    else if (Orientation == ResizeType.Height)
                    {
                        ActivationTarget.Height += Speed;
                        if (ActivationTarget.Height >= MaxSize)
                        {
                            ActivationTarget.Height = MaxSize;
                            _tmr.Stop();
                            return;
                        }
                    }
                }
            };
        }

        [Category("Solvator")]
        public ActivationType Activation { get; set; } = ActivationType.MouseClick;

        [Category("Solvator")]
        public Control ActivationSource
        {
            get { return _activationSource; }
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
                if (_activationSource == null)
                {
                    return;
                }

                _activationSource.MouseClick += _activationSource_MouseClick;
                _activationSource.MouseEnter += _activationSource_MouseEnter;
                _activationSource.MouseLeave += _activationSource_MouseLeave;
            }
        }

        /// <summary>
        /// Each handler checks Activation itself, so all three stay subscribed and changing the
        /// mode at runtime takes effect at once.
        /// </summary>
        void _activationSource_MouseLeave(object sender, EventArgs e)
        {
            if (Activation == ActivationType.MouseEnterLeave)
            {
                Shrink();
            }
        }

        void _activationSource_MouseEnter(object sender, EventArgs e)
        {
            if (Activation == ActivationType.MouseEnterLeave)
            {
                Grow();
            }
        }

        void _activationSource_MouseClick(object sender, MouseEventArgs e)
        {
            if (Activation == ActivationType.MouseClick)
            {
                Toggle();
            }
        }

        [Category("Solvator")]
        public Control ActivationTarget { get; set; }

        /// <summary>
        /// Pixels added or removed per tick.
        /// </summary>
        [Category("Solvator")]
        public int Speed { get; set; } = 35;

        [Category("Solvator")]
        public ResizeType Orientation { get; set; }

        [Category("Solvator")]
        public int MinSize { get; set; } = 60;

        [Category("Solvator")]
        public int MaxSize { get; set; } = 200;

        /// <summary>
        /// Also the step added to _elapsed each tick, so the delays stay measured in milliseconds.
        /// </summary>
        [Category("Solvator")]
        public int Interval
        {
            get { return _tmr.Interval; }
            set { _tmr.Interval = value; }
        }

        [Category("Solvator")]
        public int ShrinkDelay { get; set; } = 500;

        /// <summary>
        /// Defaults to 0, so growing begins on the first tick after the mouse enters.
        /// </summary>
        [Category("Solvator")]
        public int GrowDelay { get; set; }

        /// <summary>
        /// Leaves _elapsed as it is and only flips direction, so a click during an animation
        /// reverses it from the current size.
        /// </summary>
        void Toggle()
        {
            _shrink = !_shrink;
            _tmr.Enabled = true;
        }

        /// <summary>
        /// Resetting _elapsed restarts the delay, so leaving before GrowDelay has passed calls
        /// Shrink, which switches the direction before any growth happens.
        /// </summary>
        void Grow()
        {
            _shrink = false;
            _elapsed = 0;
            _tmr.Enabled = true;
        }

        void Shrink()
        {
            // Enabling a timer that is already running keeps it ticking, and the new direction
            // applies on the next tick.
            _shrink = true;
            _elapsed = 0;
            _tmr.Enabled = true;
        }
    }
}
