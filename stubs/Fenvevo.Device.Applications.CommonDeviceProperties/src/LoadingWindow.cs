// Stand-in for the device plug-ins' progress window (CommonDeviceProperties.LoadingWindow, IProgressSender):
// ShowDialog runs ProcessDelegate (or starts ProcessTread with the window as "progress-sender") on a worker thread, which reports through IProgressSender (header, progress,
// message rows) and ends the window with CloseProgress, or with ThreadFinished to leave it open for the user.
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace Fenvevo.Device.Applications.CommonDeviceProperties
{
    public delegate void ProgressRoutineDelegate(IProgressSender sender);

    /// <summary>Work that gets the parameters added with LoadingWindow.AddParameter.</summary>
    public delegate void ProgressRoutineDelegateParams(IProgressSender sender, object[] parameters);

    public enum ProgressSenderIconList
    {
        Information,
        Warning,
        Error,
        Success,
        Check
    }

    public interface IProgressSender
    {
        object Result { get; set; }

        void CloseProgress();

        /// <summary>The work is done; the window stays open until the user closes it.</summary>
        void ThreadFinished();

        void SetHeaderText(string text);

        void SetProgressMaximum(int maximum);

        void SendMessage(string[] columns, ProgressSenderIconList icon);

        /// <summary>True once the user pressed Cancel.</summary>
        bool IsCanceled { get; }

        void SetWindowCaption(string caption);

        void SetProgressType(ProgressBarStyle style);

        void SendProgress(int value);

        void IncrementProgress();

        void IncrementProgress(int step);

        /// <summary>Shows the message list.</summary>
        void OpenDetails();

        /// <summary>The work is done (successfully or not); the window stays open until the user closes it.</summary>
        void ThreadFinished(bool success);

        /// <summary>Runs the method on the window's thread (e.g. a message box) and returns its result.</summary>
        object InvokeMethod(Delegate method, params object[] args);
    }

    public class LoadingWindow : Form, IProgressSender
    {
        private readonly Label header = new Label();
        private readonly ProgressBar progress = new ProgressBar();
        private readonly ListView messages = new ListView();
        private readonly Button cancel = new Button();
        private Thread worker;
        private readonly System.Collections.Generic.List<object> parameters = new System.Collections.Generic.List<object>();
        private bool closeOnCancel = true;
        private volatile bool canceled;
        private volatile bool finished;

        public LoadingWindow()
        {
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(620, 240);
            header.SetBounds(10, 10, 600, 30);
            progress.SetBounds(10, 45, 600, 18);
            progress.Style = ProgressBarStyle.Marquee;
            messages.SetBounds(10, 70, 600, 130);
            messages.View = View.Details;
            messages.Visible = false;
            cancel.SetBounds(530, 208, 80, 24);
            cancel.Text = "Cancel";
            cancel.Enabled = false;
            cancel.Click += delegate { Cancel(); };
            Controls.AddRange(new Control[] { header, progress, messages, cancel });
        }

        public ProgressRoutineDelegate ProcessDelegate { get; set; }

        public ProgressRoutineDelegateParams ProcessParamsDelegate { get; set; }

        /// <summary>A thread of the caller's: started when the window shows, with a Hashtable {"progress-sender": window}.</summary>
        public Thread ProcessTread { get; set; }

        /// <summary>Whether the bar still moves after Cancel, while the work winds down.</summary>
        public bool IsProgressAfterCancel { get; set; }

        public bool IsCanceled
        {
            get { return canceled; }
        }

        /// <summary>Adds a parameter for ProcessParamsDelegate, in order.</summary>
        public void AddParameter(object parameter)
        {
            parameters.Add(parameter);
        }

        /// <summary>Offers Cancel; with true, Cancel also closes the window at once.</summary>
        public void IsCloseOnCancel(bool close)
        {
            closeOnCancel = close;
            cancel.Enabled = true;
        }

        /// <summary>Offers Cancel; with true, the window waits after Cancel until the work ends.</summary>
        public void IsWaitAfterCancel(bool wait)
        {
            closeOnCancel = !wait && closeOnCancel;
            cancel.Enabled = true;
        }

        /// <summary>
        /// Cancel: after the work, closes the window; during it, marks the work canceled, tells the
        /// plug-ins (global event LOADING_WINDOW_CANCELED) and closes unless told to wait.
        /// </summary>
        private void Cancel()
        {
            if (finished || worker == null)
            {
                Close();
                return;
            }
            canceled = true;
            Fenvevo.Core.Services.Messaging.EventManagerFactory.GetEventManager().FireEvent("LOADING_WINDOW_CANCELED", this,
                new Fenvevo.Core.Services.Messaging.GlobalEventArgs("LOADING_WINDOW_CANCELED"));
            if (closeOnCancel)
                Close();
            else
                cancel.Enabled = false;
        }

        public void SendProgress(int value)
        {
            OnUiThread(delegate { progress.Value = Math.Max(progress.Minimum, Math.Min(progress.Maximum, value)); });
        }

        public void IncrementProgress()
        {
            IncrementProgress(1);
        }

        public void IncrementProgress(int step)
        {
            OnUiThread(delegate
            {
                if (!canceled || IsProgressAfterCancel)
                    progress.Value = Math.Min(progress.Maximum, progress.Value + step);
            });
        }

        public void OpenDetails()
        {
            OnUiThread(delegate { messages.Visible = true; });
        }

        public void ThreadFinished(bool success)
        {
            ThreadFinished();
        }

        public object InvokeMethod(Delegate method, params object[] args)
        {
            if (IsDisposed)
                return null;
            return InvokeRequired ? Invoke(method, args) : method.DynamicInvoke(args);
        }

        public object Result { get; set; }

        public bool EnanleCancel
        {
            get { return cancel.Enabled; }
            set { cancel.Enabled = value; }
        }

        /// <summary>Whether the message list is shown.</summary>
        public bool EnanleDetails
        {
            get { return messages.Visible; }
            set { messages.Visible = value; }
        }

        public void SetWindowCaption(string caption)
        {
            OnUiThread(delegate { Text = caption; });
        }

        public void SetHeaderText(string text)
        {
            OnUiThread(delegate { header.Text = text; });
        }

        public void SetProgressType(ProgressBarStyle style)
        {
            OnUiThread(delegate { progress.Style = style; });
        }

        public void SetProgressMaximum(int maximum)
        {
            OnUiThread(delegate { progress.Style = ProgressBarStyle.Continuous; progress.Maximum = maximum; });
        }

        /// <summary>
        /// Column headers of the message list; the list is shown once it has columns. A single name is looked up
        /// (LocalizeManager): the callers pass the key MsProgressColumns, whose text lists the columns, separated by ';'.
        /// </summary>
        public void SetColumns(string[] columns)
        {
            if (columns.Length == 1)
                columns = LocalizeManager.GetLocalized(columns[0]).Split(';');
            messages.Columns.Clear();
            foreach (string column in columns)
                messages.Columns.Add(column, 596 / Math.Max(1, columns.Length));
            messages.Visible = columns.Length > 0;
        }

        /// <summary>Adds a row to the message list (a column widens to its text) and advances the progress bar by one.</summary>
        public void SendMessage(string[] columns, ProgressSenderIconList icon)
        {
            OnUiThread(delegate
            {
                ListViewItem item = new ListViewItem(columns);
                item.Tag = icon;
                messages.Items.Add(item);
                for (int i = 0; i < columns.Length && i < messages.Columns.Count; i++)
                    messages.Columns[i].Width = Math.Max(messages.Columns[i].Width, TextRenderer.MeasureText(columns[i] ?? "", messages.Font).Width + 12);
                if (progress.Style != ProgressBarStyle.Marquee && progress.Value < progress.Maximum)
                    progress.Value++;
            });
        }

        public void CloseProgress()
        {
            // Mono drops a close that comes while a modal window is still being shown (work that ends at
            // once); ending the dialog closes it then.
            OnUiThread(delegate { Close(); if (Visible && Modal) DialogResult = DialogResult.Cancel; });
        }

        public void ThreadFinished()
        {
            finished = true;
            OnUiThread(delegate
            {
                progress.Style = ProgressBarStyle.Continuous;
                progress.Value = progress.Maximum;
                cancel.Text = "OK";
                cancel.Enabled = true;
            });
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            if (ProcessTread != null)
            {
                worker = ProcessTread;
                worker.IsBackground = true;
                worker.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
                worker.Start(new System.Collections.Hashtable { { "progress-sender", this } });
                return;
            }
            if (ProcessDelegate == null && ProcessParamsDelegate == null)
                return;
            worker = new Thread(delegate ()
            {
                if (ProcessParamsDelegate != null)
                    ProcessParamsDelegate(this, parameters.ToArray());
                else
                    ProcessDelegate(this);
            });
            worker.IsBackground = true;
            worker.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
            worker.Start();
        }

        private void OnUiThread(MethodInvoker action)
        {
            if (IsDisposed)
                return;
            if (InvokeRequired)
            {
                // A window closed by Cancel while its work goes on takes no more reports.
                if (IsHandleCreated)
                    BeginInvoke(action);
            }
            else
                action();
        }
    }
}
