/*
 * Tests the tray form StartDialog. At construction it encrypts plain .xml data files it finds in
 * the data directory, and it settles the first-run flag. It answers a DataTrance call over IPC
 * remoting with a balloon. Close hides the form, and only the exit menu item ends it.
 * Settings.Default.FirstRun is set before each construction, because constructing the form changes
 * it, as the second test shows.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Windows.Forms;
using RemoteTranceObject;
using SELLELOR.Applications.MainDialog.GUI;
using SELLELOR.Controller.EncryptFile;
using SELLELOR.Data.EnvironmentData;
using SELLELOR.Data.EnvironmentData.ValueObject;
using SELLELOR.Main.GUI;
using SELLELOR.Main.Properties;
using Xunit;

namespace Sellelor.Tests
{
    public class TrayProgramTests
    {
        [Fact]
        public void PlainDataFilesAreEncryptedAtStart()
        {
            TestData.Reset();
            // FirstRun is off, so the first-run handling plays no part here.
            Settings.Default.FirstRun = false;
            string option = Path.Combine(TestData.DataDir, "OptionSettings");
            string recycle = Path.Combine(TestData.DataDir, "RecycleBinSettings");
            File.WriteAllText(option + ".xml", "<optionsettings />");
            // RecycleBinSettings already has an encrypted file holding one text, and a plain copy
            // with different text is placed beside it.
            File.WriteAllText(recycle + ".xml", "<stored />");
            new EncryptFile().EncryptDataFile(recycle + ".xml", recycle);
            File.WriteAllText(recycle + ".xml", "<new />");

            new StartDialog();

            // The plain option file is removed. The file without the suffix no longer equals the
            // text but decrypts back to it.
            Assert.False(File.Exists(option + ".xml"));
            Assert.NotEqual("<optionsettings />", File.ReadAllText(option));
            Assert.True(new EncryptFile().DecryptDataFile(option, option + ".xml"));
            Assert.Equal("<optionsettings />", File.ReadAllText(option + ".xml"));
            // an encrypted file already there is kept, and the plain copy only deleted
            Assert.False(File.Exists(recycle + ".xml"));
            new EncryptFile().DecryptDataFile(recycle, recycle + ".xml");
            Assert.Equal("<stored />", File.ReadAllText(recycle + ".xml"));
        }

        [Fact]
        public void FirstRunWithSettingsPresentOpensNoDialogAndIsRecorded()
        {
            TestData.Reset();
            // An error folder is stored before the form is built, so settings already exist when
            // the first run is handled.
            new ErrorFolderSettings().SetErrorFolderSettings(new ErrorFolderSettingValue { ErrorFolderPath = TestData.NewFolder("error") });
            Settings.Default.FirstRun = true;
            MainList.freshInstalled = false;

            new StartDialog();

            Assert.False(Settings.Default.FirstRun);
            // freshInstalled was set false beforehand, so its turning true, together with FirstRun
            // turning false, shows the first run was recorded.
            Assert.True(MainList.freshInstalled);
        }

        [Fact]
        public void DataTranceOverIpcShowsTheBalloon()
        {
            TestData.Reset();
            Settings.Default.FirstRun = false;
            StartDialog tray = new StartDialog();
            tray.Show();
            // The client channel is registered in the test process, and the object is fetched from
            // the ipc URL, so the call crosses IPC into the tray form's process.
            ChannelServices.RegisterChannel(new IpcClientChannel("test client", new BinaryClientFormatterSinkProvider()), false);
            var remote = (ClassFileInfo)Activator.GetObject(typeof(ClassFileInfo), "ipc://processfmu/SellelorObject.rem");
            // The destination is 69 characters: five for the prefix, 60 letters and four for the
            // last segment. The balloon is expected to keep the first 54 characters, then "...",
            // then the last segment "out".
            string dest = "/tmp/" + new string('d', 60) + "/out";

            // the monitoring service's tests may call a balloon server too: wait for this call's balloon
            remote.DataTrance("/tmp/in", dest, new List<string> { "scan1.pdf", "scan2.pdf", "scan3.pdf", "scan4.pdf" });
            // Pumps messages until the balloon shows this call's shortened destination or 30
            // seconds pass.
            TestData.Pump(() => (tray.notifyIcon1.BalloonTipText ?? "").Contains(dest.Substring(0, 54)));

            Assert.Equal(StartDialog.resmgr.GetString("IDS_BALOON_TITLE"), tray.notifyIcon1.BalloonTipTitle);
            string text = tray.notifyIcon1.BalloonTipText;
            // The text opens with the source label, a CRLF and the source folder; the send label
            // and the shortened destination come after.
            Assert.StartsWith(StartDialog.resmgr.GetString("IDS_BALOON_SOURCE") + "\r\n/tmp/in\r\n", text);
            Assert.Contains(StartDialog.resmgr.GetString("IDS_BALOON_SEND") + "\r\n" + dest.Substring(0, 54) + "...out\r\n", text);
            // Of the four file names, only the first three appear.
            Assert.Contains("scan3.pdf", text);
            Assert.DoesNotContain("scan4.pdf", text);
        }

        [Fact]
        public void CloseOnlyHidesTheTrayFormAndExitEndsIt()
        {
            TestData.Reset();
            Settings.Default.FirstRun = false;
            StartDialog tray = new StartDialog();
            tray.Show();

            // Close leaves the form undisposed and hidden.
            tray.Close();
            Assert.False(tray.IsDisposed);
            Assert.False(tray.Visible);

            // Clicking this exit item sets MainList.bExitApp, hides the tray icon and disposes the
            // form; Pump waits for the disposal.
            TestData.Field<ToolStripMenuItem>(tray, "ToolStripMenuItem").PerformClick();
            TestData.Pump(() => tray.IsDisposed);
            Assert.True(MainList.bExitApp);
            Assert.False(tray.notifyIcon1.Visible);
            Assert.True(tray.IsDisposed);
        }
    }
}
