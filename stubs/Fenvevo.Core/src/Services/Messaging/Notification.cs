// Stand-in for the workbench's pop-up notifications (Fenvevo.Core.Services.Messaging.NotificationDetail,
// PopupNotificationHandler): a plug-in's message is shown for a few seconds in a small window at the bottom
// right of the screen, on the thread of the program's main window.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Fenvevo.Core.Services.Messaging
{
    public class NotificationDetail
    {
        public NotificationDetail(int notificationType)
        {
            NotificationType = notificationType;
        }

        public int NotificationType { get; private set; }

        public string PopupMessage { get; set; }

        /// <summary>Second line of the pop-up; empty for none.</summary>
        public string PopupLinkedMessage { get; set; }
    }

    public class PopupNotificationHandler
    {
        /// <summary>How long a pop-up stays, in milliseconds.</summary>
        public const int DisplayTime = 5000;

        /// <summary>Shows the notification; without a main window there is nowhere to show it and nothing happens.</summary>
        public void Handle(NotificationDetail notification)
        {
            Form main = Application.OpenForms.Count > 0 ? Application.OpenForms[0] : null;
            if (main == null || main.IsDisposed)
                return;
            main.BeginInvoke((MethodInvoker)delegate { Show(notification); });
        }

        private static void Show(NotificationDetail notification)
        {
            Form popup = new Form();
            popup.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            popup.ShowInTaskbar = false;
            popup.TopMost = true;
            popup.StartPosition = FormStartPosition.Manual;
            popup.ClientSize = new Size(300, 70);
            Rectangle area = Screen.PrimaryScreen.WorkingArea;
            popup.Location = new Point(area.Right - popup.Width - 10, area.Bottom - popup.Height - 10);
            Label text = new Label();
            text.Dock = DockStyle.Fill;
            text.Padding = new Padding(8);
            text.Text = string.IsNullOrEmpty(notification.PopupLinkedMessage) ? notification.PopupMessage
                : notification.PopupMessage + Environment.NewLine + notification.PopupLinkedMessage;
            popup.Controls.Add(text);
            Timer timer = new Timer();
            timer.Interval = DisplayTime;
            timer.Tick += delegate { timer.Dispose(); popup.Close(); };
            popup.Show();
            timer.Start();
        }
    }
}
