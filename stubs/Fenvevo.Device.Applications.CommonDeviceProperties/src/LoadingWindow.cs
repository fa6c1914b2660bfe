// Stand-in for the device plug-ins' progress window (CommonDeviceProperties.LoadingWindow, IProgressSender):
// ShowDialog runs ProcessDelegate on a worker thread, which reports through IProgressSender (header, progress,
// message rows) and ends the window with CloseProgress, or with ThreadFinished to leave it open for the user.
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace Fenvevo.Device.Applications.CommonDeviceProperties
{
    public delegate void ProgressRoutineDelegate(IProgressSender sender);

    public enum ProgressSenderIconList
    {
        Information,
        Warning,
        Error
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
    }

    public class LoadingWindow : Form, IProgressSender
    {
        private readonly Label header = new Label();
        private readonly ProgressBar progress = new ProgressBar();
        private readonly ListView messages = new ListView();
        private readonly Button cancel = new Button();
        private Thread worker;

        public LoadingWindow()
        {
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(420, 240);
            header.SetBounds(10, 10, 400, 30);
            progress.SetBounds(10, 45, 400, 18);
            progress.Style = ProgressBarStyle.Marquee;
            messages.SetBounds(10, 70, 400, 130);
            messages.View = View.Details;
            messages.Visible = false;
            cancel.SetBounds(330, 208, 80, 24);
            cancel.Text = "Cancel";
            cancel.Enabled = false;
            cancel.Click += delegate { Close(); };
            Controls.AddRange(new Control[] { header, progress, messages, cancel });
        }

        public ProgressRoutineDelegate ProcessDelegate { get; set; }

        public object Result { get; set; }

        public bool EnanleCancel
        {
            get { return cancel.Enabled; }
            set { cancel.Enabled = value; }
        }

        public void SetWindowCaption(string caption)
        {
            Text = caption;
        }

        public void SetHeaderText(string text)
        {
            OnUiThread(delegate { header.Text = text; });
        }

        public void SetProgressType(ProgressBarStyle style)
        {
            progress.Style = style;
        }

        public void SetProgressMaximum(int maximum)
        {
            OnUiThread(delegate { progress.Style = ProgressBarStyle.Continuous; progress.Maximum = maximum; });
        }

        /// <summary>Column headers of the message list; the list is shown once it has columns.</summary>
        public void SetColumns(string[] columns)
        {
            messages.Columns.Clear();
            foreach (string column in columns)
                messages.Columns.Add(column, 400 / Math.Max(1, columns.Length));
            messages.Visible = columns.Length > 0;
        }

        /// <summary>Adds a row to the message list and advances the progress bar by one.</summary>
        public void SendMessage(string[] columns, ProgressSenderIconList icon)
        {
            OnUiThread(delegate
            {
                ListViewItem item = new ListViewItem(columns);
                item.Tag = icon;
                messages.Items.Add(item);
                if (progress.Style != ProgressBarStyle.Marquee && progress.Value < progress.Maximum)
                    progress.Value++;
            });
        }

        public void CloseProgress()
        {
            OnUiThread(delegate { Close(); });
        }

        public void ThreadFinished()
        {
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
            if (ProcessDelegate == null)
                return;
            worker = new Thread(delegate () { ProcessDelegate(this); });
            worker.IsBackground = true;
            worker.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
            worker.Start();
        }

        private void OnUiThread(MethodInvoker action)
        {
            if (IsDisposed)
                return;
            if (InvokeRequired)
                BeginInvoke(action);
            else
                action();
        }
    }

    /// <summary>The device plug-ins' grid (CommonDeviceProperties.ExtDataGridView): a DataGridView.</summary>
    public class ExtDataGridView : DataGridView
    {
    }
}
