// Stand-in for the multi-set framework's copier contract (CommonMultiSet.Copiers): the base of a settings
// copier that the "copy settings to many devices" wizard creates and drives (source device or file,
// destination model, devices and/or file, view and edit, PreCopy, Copy), the options some copiers offer,
// the CSV column mapping, and the exceptions and login dialog the copiers use.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Fenvevo.Device.Applications.CommonDeviceProperties;

namespace Fenvevo.Device.Applications.CommonMultiSet.Copiers
{
    /// <summary>A copier of one kind of account settings, driven by the multi-set wizard.</summary>
    public abstract class AccountBaseCopier
    {
        public abstract string Name { get; }

        /// <summary>File dialog filter for the source file.</summary>
        public abstract string SourceFileFilter { get; }

        /// <summary>File dialog filter for the destination file.</summary>
        public abstract string DestinationFileFilter { get; }

        public abstract bool IsSupportedBySource { get; }

        public abstract bool IsSupportedByDestination { get; }

        public abstract bool IsSupportedAsSourceDevice(string deviceId);

        /// <summary>Shows the settings to be copied and lets the user edit them.</summary>
        public abstract void ViewAndEdit();

        /// <summary>Reads the settings of the device; throws SourceCommunicationException when they can't be had.</summary>
        public abstract void SetSourceDevice(string deviceId);

        /// <summary>Reads and checks the file; throws SourceCommunicationException when it is refused.</summary>
        public abstract void SetSourceFile(string fileName);

        public abstract bool IsCorrectFileType(string fileName);

        /// <summary>The model of the destination devices.</summary>
        public abstract void SetDestinationType(string modelName);

        public abstract void ClearDestinationDevices();

        public abstract void AddDestinationDevice(string deviceId);

        public abstract void SetDestinationDevices(IEnumerable<string> deviceIds);

        public abstract void SetDestinationFile(string fileName);

        /// <summary>Runs before Copy.</summary>
        public abstract void PreCopy();

        /// <summary>Writes the settings to the destination devices and file.</summary>
        public abstract void Copy();
    }

    /// <summary>A copier that can remove the destination's previous settings before it adds its own.</summary>
    public interface IAddableSettingsCopier
    {
        bool DeletePreviousSettings { get; set; }
    }

    /// <summary>A copier that can reset the account counters of the destination.</summary>
    public interface IAccountCountersReset
    {
        bool ResetAccountCounters { get; set; }
    }

    /// <summary>A field check of the column mapping.</summary>
    public class MappedFieldChecker
    {
    }

    /// <summary>A copier whose CSV source file may have its columns mapped by the user.</summary>
    public interface IMapper
    {
        string CustomTitle1 { get; }

        string CustomTitle2 { get; }

        /// <summary>The type whose public fields are the mapping's columns.</summary>
        Type GetValueType { get; }

        List<string> InvisibleProperties { get; }

        List<string> RequiredProperties { get; }

        /// <summary>The file's rows (header first) after the mapping.</summary>
        List<List<string>> GetMappedContent(List<List<string>> mappedList);

        List<MappedFieldChecker> mappedFieldCheckerList { get; }
    }

    /// <summary>The source device or file can't be read or was refused.</summary>
    public class SourceCommunicationException : Exception
    {
    }

    /// <summary>A mapped file was read with rows left out.</summary>
    public class FormatMappingException : Exception
    {
        public FormatMappingException(string message) : base(message)
        {
        }
    }

    /// <summary>Asks for a login name.</summary>
    public class LoginDialog : Form
    {
        private readonly Label header = new Label();
        private readonly TextBox login = new TextBox();

        public LoginDialog()
        {
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(300, 110);
            header.SetBounds(10, 10, 280, 20);
            login.SetBounds(10, 40, 280, 20);
            Button ok = new Button { Text = LocalizeManager.GetLocalized("OK"), DialogResult = DialogResult.OK };
            ok.SetBounds(130, 75, 75, 24);
            Button cancel = new Button { Text = LocalizeManager.GetLocalized("Cancel"), DialogResult = DialogResult.Cancel };
            cancel.SetBounds(215, 75, 75, 24);
            Controls.AddRange(new Control[] { header, login, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
        }

        public string HeaderText
        {
            get { return header.Text; }
            set { header.Text = value; Text = value; }
        }

        public string Login
        {
            get { return login.Text; }
        }
    }
}
