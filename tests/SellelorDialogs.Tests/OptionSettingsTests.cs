/*
 * Tests the options dialog, which writes three separate stores: the option settings holding the
 * auto-launch flag, the error folder, and the recycle bin. Fill opens the dialog with both folder
 * boxes filled, and ErrorOn reads the error-icon text next to a label. A refused OK leaves the
 * dialog open and writes nothing. The last two tests cover the recycle-bin emptying button and the
 * Enter key.
 */
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using SELLELOR.Applications.OptionSettings.GUI;
using SELLELOR.Data.EnvironmentData;
using SELLELOR.Data.EnvironmentData.ValueObject;
using Xunit;
using static SellelorDialogs.Tests.Dialogs;

namespace SellelorDialogs.Tests
{
    public class OptionSettingsTests
    {
        private static string Res(string key)
        {
            return OptionSettingsDlg.resmgr.GetString(key);
        }

        // the path boxes strip '/', so paths are entered as on Windows; MONO_IOMAP=all reads them
        private static string Typed(string path)
        {
            // For example, a folder path like /tmp/x is entered as \tmp\x.
            return path.Replace('/', '\\');
        }

        private static OptionSettingsDlg Fill(string errorFolder, string binFolder)
        {
            OptionSettingsDlg dlg = Show<OptionSettingsDlg>();
            Field<TextBox>(dlg, "textBox_ErrorFolder").Text = errorFolder;
            Field<TextBox>(dlg, "textBox_BinFolder").Text = binFolder;
            return dlg;
        }

        private static string ErrorOn(OptionSettingsDlg dlg, string label)
        {
            return Field<ErrorProvider>(dlg, "errorProvider1").GetError(Field<Label>(dlg, label));
        }

        [Fact]
        public void OkSavesTheThreeStoresAndTheyLoadAgain()
        {
            Reset();
            string err = Typed(NewFolder("error"));
            string bin = Typed(NewFolder("bin"));
            OptionSettingsDlg dlg = Fill(err, bin);
            // Auto-launch off must be stored as Regident false. The max-size check and the value
            // 25 must come back as Capacity true and CapacitySize 25.
            Field<CheckBox>(dlg, "checkBox_AutoLaunch").Checked = false;
            Field<CheckBox>(dlg, "checkBox_maxSize").Checked = true;
            Field<NumericUpDown>(dlg, "numericUpDown_MaxSize").Value = 25;
            Assert.Empty(Answer(() => Call(dlg, "button_OK_Click")));
            Assert.False(dlg.Visible);

            Assert.False(new SELLELOR.Data.EnvironmentData.OptionSettings().GetOptionSettings().Regident);
            Assert.Equal(err, new ErrorFolderSettings().GetErrorFolderSettings().ErrorFolderPath);
            RecycleBinValue stored = new RecycleBinSettings().GetRecycleBinSettings();
            // KeepDeletedFile is expected true even though the test never touches it, so this also
            // pins the dialog's default.
            Assert.Equal(new object[] { bin, true, true, 25 }, new object[] { stored.FolderPath, stored.KeepDeletedFile, stored.Capacity, stored.CapacitySize });

            OptionSettingsDlg again = Show<OptionSettingsDlg>();
            Assert.False(Field<CheckBox>(again, "checkBox_AutoLaunch").Checked);
            Assert.Equal(err, Field<TextBox>(again, "textBox_ErrorFolder").Text);
            Assert.Equal(bin, Field<TextBox>(again, "textBox_BinFolder").Text);
            Assert.Equal(25, Field<NumericUpDown>(again, "numericUpDown_MaxSize").Value);
            again.Close();
        }

        /// <summary>
        /// Each folder box is checked in turn. An empty box is required, a relative path is
        /// invalid, and a missing folder cannot be accessed. A folder already used as a
        /// distribution destination, or by the other box, is a duplicate.
        /// </summary>
        [Fact]
        public void OkRefusesFoldersThatAreMissingRelativeOrInUse()
        {
            Reset();
            string err = Typed(NewFolder("error-2"));
            string dest = Typed(NewFolder("dest"));
            DistributionSettingsValue rule = new DistributionSettingsValue();
            rule.DistributionID = 1;
            DistributionSettingsValue.OutputCondition output = new DistributionSettingsValue.OutputCondition();
            output.sDestination = dest;
            rule.OutputConditionList.Add(output);
            Assert.True(new DistributionSettings().AddDistributionSettings(rule));

            OptionSettingsDlg dlg = Fill("", "");
            Call(dlg, "button_OK_Click");
            Assert.Equal(Res("exc_required_item"), ErrorOn(dlg, "selectFolderLabel"));

            Field<TextBox>(dlg, "textBox_ErrorFolder").Text = "relative\\errors";
            Field<TextBox>(dlg, "textBox_BinFolder").Text = Typed("/no/such/bin");
            Call(dlg, "button_OK_Click");
            Assert.Equal(Res("IDS_Input_value"), ErrorOn(dlg, "selectFolderLabel"));
            Assert.Equal(Res("exc_cannot_access_folder"), ErrorOn(dlg, "selectFolderLabel2"));

            // The error box gets a folder used as a rule's destination. The bin box gets err,
            // which is not used anywhere yet, so it shows no error.
            Field<TextBox>(dlg, "textBox_ErrorFolder").Text = dest;
            Field<TextBox>(dlg, "textBox_BinFolder").Text = err;
            Call(dlg, "button_OK_Click");
            Assert.Equal(Res("IDS_PathDuplication"), ErrorOn(dlg, "selectFolderLabel"));
            Assert.Equal("", ErrorOn(dlg, "selectFolderLabel2"));

            // Now both boxes hold err, so the bin box reports the duplicate.
            Field<TextBox>(dlg, "textBox_ErrorFolder").Text = err;
            Call(dlg, "button_OK_Click");
            Assert.Equal(Res("IDS_PathDuplication"), ErrorOn(dlg, "selectFolderLabel2"));

            // None of the refused OK clicks saved anything, so both stores still read back as
            // null.
            Assert.True(dlg.Visible);
            Assert.Null(new ErrorFolderSettings().GetErrorFolderSettings());
            Assert.Null(new RecycleBinSettings().GetRecycleBinSettings());
            dlg.Close();
        }

        /// <summary>
        /// Cancel on the prompt keeps the files and saves nothing. OK removes the file and the
        /// subfolder and also stores the recycle-bin path.
        /// </summary>
        [Fact]
        public void EmptyingTheRecycleBinDeletesItsFilesOnlyWhenConfirmed()
        {
            Reset();
            string bin = NewFolder("bin-2");
            File.WriteAllText(Path.Combine(bin, "old.pdf"), "x");
            Directory.CreateDirectory(Path.Combine(bin, "sub"));
            OptionSettingsDlg dlg = Fill("", Typed(bin));

            List<string> asked = Answer(() => Call(dlg, "button_removeFile_Click"), DialogResult.Cancel);
            Assert.Equal(new[] { Res("IDS_REMOVE_SURE_DELETEDFILE") }, asked);
            Assert.True(File.Exists(Path.Combine(bin, "old.pdf")));
            Assert.Null(new RecycleBinSettings().GetRecycleBinSettings());

            Assert.Equal(new[] { Res("IDS_REMOVE_SURE_DELETEDFILE") }, Answer(() => Call(dlg, "button_removeFile_Click"), DialogResult.OK));
            Assert.Empty(Directory.GetFileSystemEntries(bin));
            Assert.Equal(Typed(bin), new RecycleBinSettings().GetRecycleBinSettings().FolderPath);
            dlg.Close();
        }

        /// <summary>
        /// Enter goes through ProcessDialogKey and must act as OK: it saves and closes with no
        /// prompt, and the file in the bin stays.
        /// </summary>
        [Fact]
        public void EnterSavesInsteadOfEmptyingTheRecycleBin()
        {
            Reset();
            string bin = NewFolder("bin-3");
            File.WriteAllText(Path.Combine(bin, "keep.pdf"), "x");
            OptionSettingsDlg dlg = Fill(Typed(NewFolder("error-3")), Typed(bin));
            List<string> messages = Answer(() => Call(dlg, "ProcessDialogKey", Keys.Enter));
            Assert.Empty(messages);
            Assert.True(File.Exists(Path.Combine(bin, "keep.pdf")));
            Assert.Equal(Typed(bin), new RecycleBinSettings().GetRecycleBinSettings().FolderPath);
            Assert.False(dlg.Visible);
        }
    }
}
