using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Fennetor.Base.Threading;
using EvidenceCenter.Forms;

// ReSharper disable ConvertToLambdaExpression
namespace EvidenceCenter.Helpers
{
    /// <summary>
    /// Modal form that shows progress of a long-running operation.
    /// </summary>
    internal class ModalNotificationForm : BaseForm, ILongOperationNotifier
    {
        /// <summary>
        /// Exactly one of operation and function is non-null; the private constructor is only
        /// reached through the two public overloads, each passing null for the other.
        /// </summary>
        private readonly Action<DataAccessNotificationArgs<object>>
            operation; // Long-running operation callback. Runs on ThreadPool thread.

        private readonly string operationName;

        private readonly Func<ILongOperationNotifier, object>
            function; // Long-running function callback. Runs on ThreadPool thread.

        // The event is signalled when form is completely drawn and shown.
        private readonly ManualResetEvent formShownEvent = new ManualResetEvent(false);

        private const int
            progressAnimationTimerIntervalMs = 50; // Progress animation timer interval (to simulate progress).

        private const int estimatedOperationLenMs = 5000; // Estimated operation duration (5 seconds).
        private DateTime operationStartTime; // Operation start time.
        private const int maxFormShownWaitMs = 2000; // Maximum wait interval till form is completely shown.

        private const int timeToRedrawFormBeforeOperationStartsMs =
            100; // Time to complete form drawing before operation starts.

        private System.Windows.Forms.Timer progressAnimationTimer; // Progress animation timer.

        private System.ComponentModel.IContainer components;
        private CustomProgressBar pbOperationProgress;
        private Telerik.WinControls.UI.RadLabel lbOperation;

        /// <summary>
        /// Executed operation result.
        /// </summary>
        public object Result { get; private set; }

        /// <summary>
        /// Shared by both public constructors. The Shown handler is attached here so formShownEvent
        /// is set after the first paint, which the background work waits for.
        /// </summary>
        private ModalNotificationForm(string notLocalizedName, Action<DataAccessNotificationArgs<object>> operation,
            Func<ILongOperationNotifier, object> function) : base("ModalNotificationForm")
        {
            operationName = notLocalizedName;
            this.operation = operation;
            this.function = function;
            InitializeComponent();
            pbOperationProgress.Skin = Program.BrandManager.ProgressSkin;
            StartPosition = FormStartPosition.CenterParent;
            Shown += OnFormShown;
        }

        /// <summary>
        /// Initializes a new instance of the ModalNotificationForm class.
        /// </summary>
        /// <param name="operation">
        /// Long-running operation callback.
        /// Runs on a thread-pool thread.
        /// </param>
        /// <param name="notLocalizedName">Operation non-localized name.</param>
        public ModalNotificationForm(Action<DataAccessNotificationArgs<object>> operation, string notLocalizedName) :
            this(notLocalizedName, operation, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the ModalNotificationForm class.
        /// </summary>
        /// <param name="function">
        /// Long-running operation function callback.
        /// Runs on a thread-pool thread.
        /// </param>
        /// <param name="notLocalizedName">Operation non-localized name.</param>
        public ModalNotificationForm(Func<ILongOperationNotifier, object> function, string notLocalizedName) :
            this(notLocalizedName, null, function)
        {
        }

        /// <summary>
        /// Updates options.
        /// </summary>
        /// <returns>True if app options were updated.</returns>
        protected override bool UpdateOptions()
        {
            return false;
        }

        // Wraps operation in control.Invoke.
        // If current thread is not an UI thread, then operation will be invoked on UI thread.
        // Otherwise, operation will be invoked synchronously.
        private void ThreadSafeUpdate(Action act)
        {
            ThreadSafeUpdate(act, true);
        }

        /// <summary>
        /// Refresh runs only on the marshalled path; when already on the UI thread the action runs
        /// directly and no Refresh is forced. Invoke blocks the worker until the UI thread has run
        /// the action.
        /// </summary>
        private void ThreadSafeUpdate(Action act, bool refresh)
        {
            if (InvokeRequired)
            {
                Invoke(new Action(() =>
                {
                    act();
                    if (refresh) Refresh();
                    return;
                }));
            }
            else
            {
                act();
            }
        }

        /// <summary>
        /// Shows status status of background long-running operation.
        /// </summary>
        /// <param name="status">Status.</param>
        public void ShowStatus(string status)
        {
            ThreadSafeUpdate(delegate { lbOperation.Text = status; });
        }

        /// <summary>
        /// Shows status of background long-running operation.
        /// </summary>
        /// <param name="status">Status.</param>
        /// <param name="showWaitCursor">Switches wait cursor on/off.</param>
        public void ShowStatus(string status, bool showWaitCursor)
        {
            ThreadSafeUpdate(delegate
            {
                lbOperation.Text = status;
                Application.UseWaitCursor = showWaitCursor;
                if (showWaitCursor) Cursor = Cursors.WaitCursor;
            });
        }

        /// <summary>
        /// Hides operation status.
        /// </summary>
        public void HideStatus()
        {
            ThreadSafeUpdate(delegate
            {
                lbOperation.Text = string.Empty;
                Application.UseWaitCursor = false;
                Cursor = Cursors.Arrow;
            });
        }

        // Starts or stops progress animation.
        // Starts/stops simulated progress timer.
        // start - if true, then progress animation is started.
        //         Otherwise, the animation is stopped.
        private void StartProgressAnimation(bool start)
        {
            if (start)
            {
                // Start progress animation.
                // Record the operation start time to update current value.
                operationStartTime = DateTime.Now;
                // Show progress animation.
                progressAnimationTimer = new System.Windows.Forms.Timer
                {
                    Interval = progressAnimationTimerIntervalMs
                };
                progressAnimationTimer.Tick += OnProgressAnimationTick;
                progressAnimationTimer.Start();
            }
            else
            {
                // Stop timer.
                progressAnimationTimer.Stop();
                progressAnimationTimer = null;
            }
        }

        // Centers the form on screen.
        private void CenterScreen()
        {
            // Uses only the working-area size, not its origin, so on a secondary screen with a
            // non-zero origin the form is placed relative to the primary screen's coordinates.
            Rectangle rectangle = Screen.GetWorkingArea(this);
            Location = new Point((rectangle.Width - Width)/2, (rectangle.Height - Height)/2);
        }

        // Sets the event when the form is shown.
        // Centers the form on the screen, if owner is null or not visible.
        private void OnFormShown(object sender, EventArgs e)
        {
            // CenterParent has no effect without a visible owner, so the form is centered on the
            // screen instead.
            if (Owner == null || !Owner.Visible) CenterScreen();
            formShownEvent.Set();
        }

        // Starts the progress animation.
        // Starts long-running operation or function (callbak should be specified) on thread-pool thread (new thread).
        private void OnLoad(object sender, EventArgs e)
        {
            // The timer is created on the UI thread before work is queued, so OnOperationCompleted
            // can always stop it.
            StartProgressAnimation(true);
            // Start background thread to run long operation.
            TaskManager.QueueUserWorkItem(delegate
            {
                // Wait till form is completely drawn and shown.
                formShownEvent.WaitOne(maxFormShownWaitMs);
                // Wait till the form completes drawing.
                Thread.Sleep(timeToRedrawFormBeforeOperationStartsMs);

                // Start long-running operation or function (one must be specfied).
                if (function != null)
                {
                    // Close is marshalled before rethrowing so the modal dialog never stays open
                    // after the function fails; the exception then propagates on the pool thread.
                    try
                    {
                        // Operation has completed (shut down the operation progres bar).
                        object result = function(this);
                        // Result is assigned on the UI thread inside OnOperationCompleted, before
                        // Close, so it is set by the time ShowDialog returns.
                        OnOperationCompleted(result);
                    }
                    catch (Exception)
                    {
                        ThreadSafeUpdate(Close, false);
                        throw;
                    }
                }
                else
                {
                    // Run operation as data access notification.
                    operation(new DataAccessNotificationArgs<object>(this, null, OnOperationCompleted));
                }
            }, operationName);
        }

        // Calculates progress bar percents to show.
        // Simply performs linear interpolation (extrapolation) of progress bar values
        // (because operation duration is estimated).
        private int CalculateNextPercents()
        {
            // Progress is simulated from wall-clock time, not from real work. Example: 2500 ms
            // elapsed gives 100*2500/5000 = 50.
            double msElapsed = (DateTime.Now - operationStartTime).TotalMilliseconds;
            // The modulo by 101 wraps the bar back to 0 after reaching 100, so a run longer than 5
            // s restarts the animation every 5.05 s instead of sticking at full. Example: 5100 ms
            // gives 102 % 101 = 1.
            int pct = (int) (100.0*msElapsed/estimatedOperationLenMs)%(100 + 1);
            return pct;
        }

        // Invokes when the timer ticks.
        // Simulates the progress of long-running operation.
        private void OnProgressAnimationTick(object sender, EventArgs e)
        {
            // The timer is stopped during the update so a slow repaint cannot queue overlapping
            // ticks.
            progressAnimationTimer.Stop();
            int pct = CalculateNextPercents();
            pbOperationProgress.Value = pct;
            progressAnimationTimer.Start();
        }

        // Long-running operation completed form should be closed
        // (if it was a background thread from UI thread, then dispose method will be called)
        private void OnOperationCompleted(object result)
        {
            // StartProgressAnimation(false) must come first: it dereferences the timer, which is
            // created only once in OnLoad.
            ThreadSafeUpdate(delegate
            {
                StartProgressAnimation(false);
                Result = result;
                HideStatus();
                Close();
            }, false);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">True if managed resources should be disposed.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout; gauge pixel offsets match the gauge images loaded from resources.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(ModalNotificationForm));
            pbOperationProgress = new CustomProgressBar();
            lbOperation = new Telerik.WinControls.UI.RadLabel();
            pbOperationProgress.SuspendLayout();
            SuspendLayout();
            // 
            // pbOperationProgress
            // 
            resources.ApplyResources(pbOperationProgress, "pbOperationProgress");
            pbOperationProgress.Controls.Add(lbOperation);
            pbOperationProgress.FullGaugeLenghtPixels = 407;
            pbOperationProgress.GaugeBackImage = (Image)resources.GetObject("pbOperationProgress.GaugeBackImage");
            pbOperationProgress.GaugeSegmentYOffset = 8;
            pbOperationProgress.GaugeStartLeftPixels = 16;
            pbOperationProgress.GaugeStartTopPixels = 76;
            pbOperationProgress.GaugeValueSegmentImage = (Image)resources.GetObject("pbOperationProgress.GaugeValueSegmentImage");
            pbOperationProgress.Name = "pbOperationProgress";
            pbOperationProgress.Value = 0;
            // 
            // lbOperation
            // 
            resources.ApplyResources(lbOperation, "lbOperation");
            lbOperation.BackColor = Color.Transparent;
            lbOperation.ForeColor = Color.White;
            lbOperation.Name = "lbOperation";
            // 
            // ModalNotificationForm
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.FromArgb(209, 230, 248);
            Controls.Add(pbOperationProgress);
            FormBorderStyle = FormBorderStyle.None;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "ModalNotificationForm";
            ShowIcon = false;
            ShowInTaskbar = false;
            Load += OnLoad;
            pbOperationProgress.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
