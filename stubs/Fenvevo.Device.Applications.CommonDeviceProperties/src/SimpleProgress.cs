// Stand-in for the device plug-ins' small progress control (CommonDeviceProperties.SimpleProgress),
// its loading styles and the exit codes a progress window's worker reports (ThreadExitCode).
using System.Windows.Forms;

namespace Fenvevo.Device.Applications.CommonDeviceProperties
{
    public enum ProgressLoadingStyle
    {
        None,
        Loading
    }

    public enum ThreadExitCode
    {
        Successful,
        UserCancel,
        ExceptionCancel,
        OSXCodeError
    }

    /// <summary>A progress bar that counts steps; the None style stops and hides it.</summary>
    public class SimpleProgress : ProgressBar
    {
        public SimpleProgress()
        {
            // Its callers lay it out on a transparent background.
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
        }

        public void SetProgressPosition(int position)
        {
            Style = ProgressBarStyle.Continuous;
            Visible = true;
            if (position > Maximum)
                Maximum = position;
            Value = position;
        }

        public void SetLoadingStyle(ProgressLoadingStyle style)
        {
            Style = style == ProgressLoadingStyle.None ? ProgressBarStyle.Continuous : ProgressBarStyle.Marquee;
            Visible = style != ProgressLoadingStyle.None;
        }
    }
}
