/*
 * Runs SendFileController on real folders prepared by Stores and checks three things: the
 * SendResult, the files that land in each folder, and the history records. Rule saves a rule and
 * returns its destination folder, which Names lists afterwards. Scans.Meta drops a page carrying
 * the user, status and optional date values that the metadata conditions read. Each test disposes
 * its Stores with using. The last test drives the service's folder scan through reflection, with a
 * tray messenger whose handler throws.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using RemoteTranceObject;
using SELLELOR.Controller.SendFileController;
using SELLELOR.Data.DistributionHistoryData.ValueObject;
using SELLELOR.Data.EnvironmentData;
using SELLELOR.Data.EnvironmentData.ValueObject;
using SELLELOR.Data.FolderOperator;
using SELLELOR.Services.Monitoring;
using Xunit;
using C = SELLELOR.Data.EnvironmentData.ValueObject.DistributionSettingsValue.ConditionType;

namespace SellelorService.Tests
{
    /// <summary>
    /// The rules the distribution rests on: input conditions, file-name formats, the outcomes of
    /// a send and the scan of a folder.
    /// </summary>
    public class DistributionRuleTests
    {
        /// <summary>
        /// Writes the file's own name as its content, so a copy can later be told apart by reading
        /// it, as the overwrite test does.
        /// </summary>
        static string Drop(string dir, string name)
        {
            string path = Path.Combine(dir, name);
            File.WriteAllText(path, name);
            return path;
        }

        /// <summary>
        /// Builds a date condition for one fixed day, from fromHour to toHour. The two rules in
        /// DateRulesNeedEveryDateInsideTheRange differ only by onlyTime.
        /// </summary>
        static DistributionSettingsValue.InputCondition Time(int fromHour, int toHour, bool onlyTime)
        {
            DistributionSettingsValue.InputCondition condition = Stores.If(C.Date, null);
            condition.startDateTime = new DateTime(2026, 12, 14, fromHour, 0, 0);
            condition.endDateTime = new DateTime(2026, 12, 14, toHour, 0, 0);
            condition.bOnlyTime = onlyTime;
            return condition;
        }

        /// <summary>
        /// SCAN* and sc?n001 both match scan001.pdf, so case is ignored and ? stands for one
        /// character. CAN matches nothing, so the pattern must cover the whole name rather than a
        /// part of it.
        /// </summary>
        [Fact]
        public void NameRuleIsAWholeNameWildcardIgnoringCase()
        {
            using (Stores s = new Stores())
            {
                string star = s.Rule(1, "star", true, Stores.If(C.FileName, "SCAN*"));
                string part = s.Rule(2, "part", true, Stores.If(C.FileName, "CAN"));
                string mark = s.Rule(3, "mark", true, Stores.If(C.FileName, "sc?n001"));

                Assert.Equal(SendFileController.SendResult.Success, new SendFileController().SendScanFile(Drop(s.Mon1, "scan001.pdf")));

                // The .csv that arrives beside the pdf is the information file, the one the
                // history's InformationFileName refers to.
                Assert.Equal(new[] { "scan001.csv", "scan001.pdf" }, Stores.Names(star));
                Assert.Empty(Stores.Names(part));
                Assert.Equal(new[] { "scan001.csv", "scan001.pdf" }, Stores.Names(mark));
            }
        }

        /// <summary>
        /// The rule wants a pdf from monitored folder ID 2. The pdf dropped in Mon1 fails that
        /// condition, returns Filtering and is copied to the error folder with reason Filtering.
        /// The one from Mon2 is sent.
        /// </summary>
        [Fact]
        public void AllConditionsOfARuleMustMatch()
        {
            using (Stores s = new Stores())
            {
                string both = s.Rule(1, "both", true, Stores.If(C.Extension, "PDF"), Stores.If(C.MonitoringFolderID, "2"));

                Assert.Equal(SendFileController.SendResult.Filtering, new SendFileController().SendScanFile(Drop(s.Mon1, "a.pdf")));
                Assert.Equal(SendFileController.SendResult.Success, new SendFileController().SendScanFile(Drop(s.Mon2, "b.pdf")));

                Assert.Equal(new[] { "b.csv", "b.pdf" }, Stores.Names(both));
                Assert.Equal(new[] { "a.csv", "a.pdf" }, Stores.Names(s.Err));
                Assert.Equal("Filtering", Stores.History()[0].Reason);
            }
        }

        /// <summary>
        /// A rule with no conditions must judge each file on its own, not reuse what the pdf rule
        /// decided for it.
        /// </summary>
        [Fact]
        public void RuleWithoutConditionsDoesNotTakeThePreviousRulesResult()
        {
            using (Stores s = new Stores())
            {
                s.Rule(1, "pdf", true, Stores.If(C.Extension, "pdf"));
                string none = s.Rule(2, "none", true);

                new SendFileController().SendScanFile(Drop(s.Mon1, "a.pdf"));
                new SendFileController().SendScanFile(Drop(s.Mon1, "b.tif"));

                // Compares the two outcomes rather than fixing one, so the test holds whether an
                // empty rule takes every file or none.
                Assert.Equal(Stores.Names(none).Contains("a.pdf"), Stores.Names(none).Contains("b.tif"));
            }
        }

        /// <summary>
        /// The MFP, keyword and user values come from the metadata written by Scans.Meta. The
        /// asserts look for page 1 at the mfp rule and page 2 at the keyword rule, while the rule
        /// for a different user gets nothing.
        /// </summary>
        [Fact]
        public void SourceMfpAndUserValuesComeFromTheMetadata()
        {
            using (Stores s = new Stores())
            {
                string mfp = s.Rule(1, "mfp", true, Stores.If(C.SourceMFP, "mfp-01"));
                string keyword = s.Rule(2, "keyword", true, Stores.If(C.UserDefined, "K2"));
                string other = s.Rule(3, "other", true, Stores.If(C.UserName, "bob"));

                string page = Scans.Meta(s.Mon1, "20261214-093000-001_000", "alice", "SCAN_COMPLETE");
                Assert.Equal(SendFileController.SendResult.Success, new SendFileController().SendScanFile(page));

                Assert.Contains("20261214-093000-001_000001.pdf", Stores.Names(mfp));
                Assert.Contains("20261214-093000-001_000002.pdf", Stores.Names(keyword));
                Assert.Empty(Stores.Names(other));
            }
        }

        /// <summary>
        /// The first scan has one date inside the 9:00 to 10:00 window and is sent. The other two
        /// each carry a date in another year and a time outside the window, so both rules, even the
        /// time-only one, refuse them.
        /// </summary>
        [Fact]
        public void DateRulesNeedEveryDateInsideTheRange()
        {
            using (Stores s = new Stores())
            {
                string day = s.Rule(1, "day", true, Time(9, 10, false));
                string time = s.Rule(2, "time", true, Time(9, 10, true));

                string inside = Scans.Meta(s.Mon1, "20261214-093000-001_000", "alice", "SCAN_COMPLETE", "2026/12/14 09:30");
                Assert.Equal(SendFileController.SendResult.Success, new SendFileController().SendScanFile(inside));
                string before = Scans.Meta(s.Mon1, "20261214-093000-002_000", "alice", "SCAN_COMPLETE", "2025/01/01 07:00", "2025/01/01 09:30");
                new SendFileController().SendScanFile(before);
                string after = Scans.Meta(s.Mon1, "20261214-093000-003_000", "alice", "SCAN_COMPLETE", "2025/01/01 11:00", "2025/01/01 09:30");
                new SendFileController().SendScanFile(after);

                // Only the first scan's files arrive, and the time-only rule must receive exactly
                // the same set.
                Assert.Equal(new[] { "20261214-093000-001_000001.csv", "20261214-093000-001_000001.pdf", "20261214-093000-001_000002.pdf" }, Stores.Names(day));
                Assert.Equal(Stores.Names(day), Stores.Names(time));
            }
        }

        /// <summary>
        /// A page bearing Scans.MetaPrefix but no start record is matched on the rest of its name,
        /// so the SCAN01 rule still takes it.
        /// </summary>
        [Fact]
        public void MetadataPageWithoutItsStartIsMatchedByNameWithoutThePrefix()
        {
            using (Stores s = new Stores())
            {
                string named = s.Rule(1, "named", true, Stores.If(C.FileName, "SCAN01"));
                string page = Drop(s.Mon1, Scans.MetaPrefix + "SCAN01.pdf");

                Assert.Equal(SendFileController.SendResult.Success, new SendFileController().SendScanFile(page));

                Assert.Contains(Scans.MetaPrefix + "SCAN01.pdf", Stores.Names(named));
            }
        }

        /// <summary>
        /// A cancel status makes the send return Error and delete the page, leaving the monitored,
        /// destination and error folders empty.
        /// </summary>
        [Fact]
        public void CancelledScanIsDeletedAndNotSent()
        {
            using (Stores s = new Stores())
            {
                string all = s.Rule(1, "all", true, Stores.If(C.Extension, "pdf"));
                string page = Scans.Meta(s.Mon1, "20261214-093000-001_000", "alice", "SCAN_CANCEL");

                Assert.Equal(SendFileController.SendResult.Error, new SendFileController().SendScanFile(page));

                Assert.Empty(Stores.Names(s.Mon1));
                Assert.Empty(Stores.Names(all));
                Assert.Empty(Stores.Names(s.Err));
            }
        }

        /// <summary>
        /// The existing a.pdf keeps its old content. The new file is saved under a suffixed name
        /// found by its prefix and .pdf ending, and the history names the .csv that shares that
        /// suffixed name.
        /// </summary>
        [Fact]
        public void ExistingDestinationFileGetsATimeSuffixUnlessTheRuleOverwrites()
        {
            using (Stores s = new Stores())
            {
                string dest = s.Rule(1, "out", true, Stores.If(C.Extension, "pdf"));
                File.WriteAllText(Path.Combine(dest, "a.pdf"), "old");

                Assert.Equal(SendFileController.SendResult.Success, new SendFileController().SendScanFile(Drop(s.Mon1, "a.pdf")));

                Assert.Equal("old", File.ReadAllText(Path.Combine(dest, "a.pdf")));
                string copy = Stores.Names(dest).Single(n => n.StartsWith("a2") && n.EndsWith(".pdf"));
                Assert.Equal("a.pdf", File.ReadAllText(Path.Combine(dest, copy)));
                Assert.Equal(Path.GetFileNameWithoutExtension(copy) + ".csv", Stores.History().Single().InformationFileName);
            }
        }

        /// <summary>
        /// A delete rule with no destination sends its match to the recycle bin with the csv. The
        /// history records RecycleBin and the rule's ID, 7.
        /// </summary>
        [Fact]
        public void DeleteRuleSendsTheScanToTheRecycleBin()
        {
            using (Stores s = new Stores())
            {
                DistributionSettingsValue rule = new DistributionSettingsValue { DistributionID = 7, DeleteFile = true };
                rule.InputConditionList.Add(Stores.If(C.FileName, "TRASH*"));
                Assert.True(new DistributionSettings().AddDistributionSettings(rule));

                Assert.Equal(SendFileController.SendResult.MovetoRecyclebin, new SendFileController().SendScanFile(Drop(s.Mon1, "trash1.tif")));

                Assert.Equal(new[] { "trash1.csv", "trash1.tif" }, Stores.Names(s.Recycle));
                DistributionHistoryDataValue history = Stores.History().Single();
                Assert.Equal(DistributionHistoryDataValue.SendingResult.RecycleBin, history.Result);
                Assert.Equal(7, history.DistributionConditionID);
            }
        }

        /// <summary>
        /// Deleting the second rule's destination folder makes that copy fail. The overall result
        /// is PartialSuccess, and the scan also lands in the error folder.
        /// </summary>
        [Fact]
        public void OneFailedRuleOfTwoIsPartialSuccessAndCopiesToTheErrorFolder()
        {
            using (Stores s = new Stores())
            {
                string good = s.Rule(1, "good", true, Stores.If(C.Extension, "pdf"));
                Directory.Delete(s.Rule(2, "bad", true, Stores.If(C.Extension, "pdf")));

                Assert.Equal(SendFileController.SendResult.PartialSuccess, new SendFileController().SendScanFile(Drop(s.Mon1, "a.pdf")));

                Assert.Equal(new[] { "a.csv", "a.pdf" }, Stores.Names(good));
                Assert.Equal(new[] { "a.csv", "a.pdf" }, Stores.Names(s.Err));
            }
        }

        /// <summary>
        /// The rule does not send the info file and the recycle bin keeps nothing, so only the pdf
        /// arrives. The GUID makes the name unique, so the temp-folder check looks for exactly this
        /// file.
        /// </summary>
        [Fact]
        public void InformationFileIsNotLeftInTheTempFolderWhenNeitherAttachedNorKept()
        {
            using (Stores s = new Stores(keepDeletedFiles: false))
            {
                string dest = s.Rule(1, "out", false, Stores.If(C.Extension, "pdf"));
                string name = "noinfo" + Guid.NewGuid().ToString("N");

                Assert.Equal(SendFileController.SendResult.Success, new SendFileController().SendScanFile(Drop(s.Mon1, name + ".pdf")));

                Assert.Equal(new[] { name + ".pdf" }, Stores.Names(dest));
                Assert.False(File.Exists(Path.Combine(Path.GetTempPath(), name)));
            }
        }

        /// <summary>
        /// Emptying removes files and subfolders but keeps the folder itself. Once the folder is
        /// gone, the call returns false.
        /// </summary>
        [Fact]
        public void DeleteRecyclebinFilesEmptiesTheRecycleBinFolder()
        {
            using (Stores s = new Stores())
            {
                Drop(s.Recycle, "a.pdf");
                Directory.CreateDirectory(Path.Combine(s.Recycle, "sub"));
                Drop(Path.Combine(s.Recycle, "sub"), "b.pdf");

                Assert.True(new FolderOperatorController().DeleteRecyclebinFiles());

                Assert.True(Directory.Exists(s.Recycle));
                Assert.Empty(Directory.GetFileSystemEntries(s.Recycle));
                Directory.Delete(s.Recycle);
                Assert.False(new FolderOperatorController().DeleteRecyclebinFiles());
            }
        }

        /// <summary>
        /// The tray messenger's OnTrance handler throws on every message. The scan must still send
        /// a.pdf and b.pdf and leave Thumbs.db in the monitored folder, with nothing sent to the
        /// recycle bin.
        /// </summary>
        [Fact]
        public void FolderScanSkipsThumbsDbAndGoesOnWhenTheBalloonFails()
        {
            using (Stores s = new Stores())
            {
                string dest = s.Rule(1, "out", true, Stores.If(C.Extension, "pdf"));
                Drop(s.Mon1, "Thumbs.db");
                Drop(s.Mon1, "a.pdf");
                Drop(s.Mon1, "b.pdf");
                ClassFileInfo tray = new ClassFileInfo();
                tray.OnTrance += e => { throw new InvalidOperationException("tray program not running"); };
                SELLELORService service = new SELLELORService();
                // m_msg is a non-public instance field, so reflection is used to make the service
                // use this throwing messenger.
                typeof(SELLELORService).GetField("m_msg", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(service, tray);

                ServiceJobTests.Call(service, "SearchDirectoryFiles", s.Mon1);

                Assert.Equal(new[] { "a.csv", "a.pdf", "b.csv", "b.pdf" }, Stores.Names(dest));
                Assert.Equal(new[] { "Thumbs.db" }, Stores.Names(s.Mon1));
                Assert.Empty(Stores.Names(s.Recycle));
            }
        }
    }
}
