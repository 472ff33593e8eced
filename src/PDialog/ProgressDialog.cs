/*
 * Runs a caller's delegate on a BackgroundWorker while a modal progress dialog sits over a dimmed
 * overlay covering the main form. PerformSafe builds two instances: a semi-transparent black
 * overlay that tracks the main form's client area, and the progress dialog shown modally on top of
 * it. When the dialog loads it starts the worker, which raises DoWork with the dialog so the
 * handler can call the setters; the setters marshal onto the UI thread through Invoke. When the
 * work completes, the dialog closes, then the overlay closes, and any exception caught from the
 * handler is rethrown to the caller.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace PDialog
{
    public partial class ProgressDialog : Form
    {
        /// <summary>
        /// True when the stop button is shown; it also gates the Escape key.
        /// </summary>
        private bool ALLOW_BREAK = false;
        public event DoWorkHandler DoWork;
        public delegate void DoWorkHandler(ProgressDialog pd);
        /// <summary>
        /// Static, so only the most recently started worker is referenced, and FormClosing of any
        /// instance reads it.
        /// </summary>
        private static BackgroundWorker bgWorker;
        /// <summary>
        /// Set once by the stop button and never reset; the work handler has to poll Stopped to
        /// react.
        /// </summary>
        private bool ProcessStoped { get; set; }

        /// <summary>
        /// Overlay constructor: it skips InitializeComponent and yields a borderless black form at
        /// 35% opacity placed over the parent's client area in screen coordinates.
        /// </summary>
        private ProgressDialog(Form parent)
        {
            FormBorderStyle = FormBorderStyle.None;
            this.BackColor = System.Drawing.Color.Black;
            Opacity = 0.35;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            Size = parent.ClientSize;
            Location = parent.PointToScreen(System.Drawing.Point.Empty);
            parent.Move += AdjustPosition;
            parent.SizeChanged += AdjustPosition;
            // Unhooks from the parent on close so the parent's events stop reaching a closed
            // overlay.
            FormClosed += (s, e) => { parent.Move -= AdjustPosition; parent.SizeChanged -= AdjustPosition; };
        }

        // Needs when you resize your form
        void AdjustPosition(object sender, EventArgs e)
        {
            // The sender is always the parent, since this handler is only attached to the parent's
            // events.
            Form parent = sender as Form;
            Location = parent.PointToScreen(System.Drawing.Point.Empty);
            ClientSize = parent.ClientSize;
        }

        private ProgressDialog(string title, string operation, bool show_stop_button)
        {
            InitializeComponent();
            SetTitle(title);
            lbl_operation.Text = operation;
            btn_stop_execute.Text = NetworkSettingsGR.Trans.Tr(btn_stop_execute.Text);
            ProcessStoped = false;
            this.ALLOW_BREAK = show_stop_button;
            this.btn_stop_execute.Visible = ALLOW_BREAK;
            // Without a stop button the form loses 35 pixels of height, cutting off the button row
            // at y 74.
            if (!ALLOW_BREAK)
            {
                var w = Size.Width;
                var h = Size.Height;
                this.Size = new System.Drawing.Size(w, h - 35);

            }
        }

        private void ProgressDialog_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape && ALLOW_BREAK) btn_stop_execute_Click(sender, e);
        }

        private void btn_stop_execute_Click(object sender, EventArgs e)
        {
            // Repeated clicks or Escape presses change nothing after the first.
            if (!ProcessStoped)
            {
                btn_stop_execute.Text = NetworkSettingsGR.Trans.Tr("Terminating operation...");
                ProcessStoped = true;
            }
        }

        public bool Stopped()
        {
            return ProcessStoped;
        }

        private void ProgressDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Blocks closing while the worker runs; the Close from RunWorkerCompleted succeeds
            // because the worker is no longer busy by then.
            e.Cancel = bgWorker.IsBusy;
        }

        public static void PerformSafe(string title, string operation, DoWorkHandler dHandler)
        {
            PerformSafe(title, operation, false, dHandler);
        }

        public static void PerformSafe(string title, string operation, bool show_stop_button, DoWorkHandler dHandler)
        {
            // Captured by the DoWork lambda, which runs on the worker thread.
            Exception error = null;// Error while working

            ProgressDialog formOP = new ProgressDialog(title, operation, show_stop_button);

            Form f = NetworkSettingsGR.MainForm.mainForm;
            ProgressDialog formP = new ProgressDialog(f);

            formP.MdiParent = f.MdiParent;
            formP.Show(f);

            // The caller's handler is wrapped so its exception is stored, not lost on the worker
            // thread.
            formOP.DoWork += pd =>
            {
                try
                {
                    dHandler(pd);
                }
                catch (Exception e)
                {
                    error = e;
                }
            };
            // The worker starts once the dialog's window exists, so its setters Invoke onto it.
            formOP.Load += (s, e) => formOP.StartWorker();
            // Blocks until the worker completes and the dialog closes itself.
            formOP.ShowDialog(formP);

            // Then formOP is closed
            formP.Close();
            formOP.Dispose();

            if (error != null)
            {
                throw error;
            }
        }

        private void StartWorker()
        {
            // A new worker is created on each run and replaces the static reference.
            bgWorker = new BackgroundWorker();
            bgWorker.DoWork += bgWorker_DoWork;
            bgWorker.RunWorkerCompleted += bgWorker_RunWorkerCompleted;
            bgWorker.RunWorkerAsync();
        }

        private void bgWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            if (DoWork != null)
                DoWork(this);
            else
                throw new Exception("ProgressDialog.Worker with no work given");
        }

        private void bgWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            Close();
        }

        private delegate void SetTotalStepsDelegate(int totalSteps);
        public void SetTotalSteps(int totalSteps)
        {
            // From the worker thread, the call is re-run synchronously on the UI thread and this
            // call returns.
            if (this.InvokeRequired)
            {
                this.Invoke(new SetTotalStepsDelegate(SetTotalSteps), new object[] { totalSteps });
                return;
            }
            try
            {
                // Switches the bar from marquee to determinate; after SetTotalSteps(10),
                // SetStep(3, ...) fills it to 30%.
                progress_bar.Style = ProgressBarStyle.Blocks;
                progress_bar.Maximum = totalSteps;
                progress_bar.Value = 0;
            }
            catch
            {
            }
        }

        private delegate void SetStepDelegate(int step, string operation);
        public void SetStep(int step, string operation)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new SetStepDelegate(SetStep), new object[] { step, operation });
                return;
            }

            try
            {
                // With step 12 and Maximum 10 the setter throws, the empty catch drops it, and the
                // label is not updated either.
                progress_bar.Value = step;
                lbl_operation.Text = operation;
            }
            catch
            {
            }
        }
        private delegate void SetTitleDelegate(string text);
        public void SetTitle(string text)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new SetTitleDelegate(SetTitle), new object[] { text });
                return;
            }

            try
            {
                this.Text = text;
            }
            catch
            {
            }
        }

        private delegate void SetCurrentOperationDeleagate(string text);

        /// <summary>
        /// Updates only the label and leaves the progress bar as it is.
        /// </summary>
        public void SetCurrentOperation(string text)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new SetCurrentOperationDeleagate(SetCurrentOperation), new object[] { text });
                return;
            }
            try
            {
                lbl_operation.Text = text;
            }
            catch
            {
            }
        }
    }
}
