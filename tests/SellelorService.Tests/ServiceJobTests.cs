/*
 * Drives SELLELORService and SendFileController end to end against a fresh Stores setup. Each test
 * checks delivered files, emptied source folders, the error and recycle-bin folders, history
 * records or the tray event. Private members are reached by reflection: Call invokes OnStart,
 * OnStop or SearchDirectoryFiles, and Field reads the timer and watcher lists. Every test that
 * calls OnStart also calls OnStop inside its using block. The other tests run one poll or one
 * SendScanFile synchronously and assert right after it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using RemoteTranceObject;
using SELLELOR.Controller.SendFileController;
using SELLELOR.Data.DistributionHistoryData.ValueObject;
using SELLELOR.Data.EnvironmentData;
using SELLELOR.Data.EnvironmentData.ValueObject;
using SELLELOR.Services.Monitoring;
using Xunit;
using C = SELLELOR.Data.EnvironmentData.ValueObject.DistributionSettingsValue.ConditionType;

namespace SellelorService.Tests
{
    /// <summary>
    /// The service's jobs: start and stop, a file distributed, metadata sets, recycle bin and error
    /// folder, the balloon.
    /// </summary>
    public class ServiceJobTests
    {
        /// <summary>
        /// Walks from the runtime type up through its base types, asking each one only for methods
        /// it declares itself, so non-public methods on a base class are found too; the first match
        /// wins. Overloads of the same name on one type make GetMethod throw
        /// AmbiguousMatchException. Exceptions from the invoked method come back wrapped in
        /// TargetInvocationException.
        /// </summary>
        internal static object Call(object target, string name, params object[] args)
        {
            for (Type type = target.GetType(); type != null; type = type.BaseType)
            {
                MethodInfo method = type.GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly);
                if (method != null)
                {
                    return method.Invoke(target, args);
                }
            }
            throw new MissingMethodException(name);
        }

        /// <summary>
        /// Looks only at non-public instance fields declared on SELLELORService. An unknown name
        /// gives a null FieldInfo and so a NullReferenceException.
        /// </summary>
        internal static T Field<T>(object target, string name)
        {
            return (T)typeof(SELLELORService).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target);
        }

        /// <summary>
        /// Polls at most 100 times, 100 ms apart, so about ten seconds. On timeout it returns
        /// quietly, and the assertions that follow are what fail.
        /// </summary>
        internal static void Wait(Func<bool> done)
        {
            for (int i = 0; i < 100 && !done(); i++)
            {
                Thread.Sleep(100);
            }
        }

        [Fact]
        public void StartSetsATimerForThePolledFolderAndAWatcherForTheWatchedOne()
        {
            using (Stores s = new Stores())
            {
                SELLELORService service = new SELLELORService();
                // The string[] is wrapped because, passed bare, it would itself be taken as the
                // params array, and OnStart would receive no argument.
                Call(service, "OnStart", new object[] { new string[0] });
                try
                {
                    // Stores gives folder 1 interval 1 and folder 2 interval 0. The test expects
                    // exactly one timer, for Mon1, and one watcher, for Mon2.
                    List<SELLELORService.TimerData> timers = Field<List<SELLELORService.TimerData>>(service, "m_timerValueList");
                    Assert.Single(timers);
                    Assert.Equal(s.Mon1, timers[0].monitoringValue.FolderPath);
                    Assert.True(timers[0].timer.Enabled);
                    List<FileSystemWatcher> watchers = Field<List<FileSystemWatcher>>(service, "fileSystemWatcherList");
                    Assert.Single(watchers);
                    Assert.Equal(s.Mon2, watchers[0].Path);
                    Assert.True(watchers[0].EnableRaisingEvents);
                }
                finally
                {
                    Call(service, "OnStop");
                }
            }
        }

        [Fact]
        public void StopEndsTimersAndWatchers()
        {
            using (Stores s = new Stores())
            {
                SELLELORService service = new SELLELORService();
                Call(service, "OnStart", new object[] { new string[0] });
                Call(service, "OnStop");

                // After OnStop the timer stays in the list but is disabled, while the watcher list
                // is emptied.
                Assert.False(Field<List<SELLELORService.TimerData>>(service, "m_timerValueList").Single().timer.Enabled);
                Assert.Empty(Field<List<FileSystemWatcher>>(service, "fileSystemWatcherList"));
                // A file dropped into the formerly watched folder must still be there two seconds
                // later.
                File.WriteAllText(Path.Combine(s.Mon2, "late.pdf"), "x");
                Thread.Sleep(2000);
                Assert.True(File.Exists(Path.Combine(s.Mon2, "late.pdf")));
            }
        }

        [Fact]
        public void FileDroppedIntoAWatchedFolderIsCopiedWithItsCsvAndHistoryAndTheSourceRemoved()
        {
            using (Stores s = new Stores())
            {
                string dest = s.Rule(1, "out", true, Stores.If(C.Extension, "pdf"));
                SELLELORService service = new SELLELORService();
                Call(service, "OnStart", new object[] { new string[0] });
                try
                {
                    File.WriteAllText(Path.Combine(s.Mon2, "scan1.pdf"), "scan");
                    // Both conditions are awaited because the assertions below check both the csv
                    // in the destination and the removed source.
                    Wait(() => File.Exists(Path.Combine(dest, "scan1.csv")) && !File.Exists(Path.Combine(s.Mon2, "scan1.pdf")));
                }
                finally
                {
                    Call(service, "OnStop");
                }

                // Names sorts ordinally, so scan1.csv comes before scan1.pdf.
                Assert.Equal(new[] { "scan1.csv", "scan1.pdf" }, Stores.Names(dest));
                Assert.Empty(Stores.Names(s.Mon2));
                DistributionHistoryDataValue history = Stores.History().Single();
                Assert.Equal(DistributionHistoryDataValue.SendingResult.Success, history.Result);
                Assert.Equal(2, history.MonitoringFolderID);
                Assert.Equal("scan1.pdf", history.FileName);
                Assert.Equal(dest, history.Destination);
                Assert.Equal("scan1.csv", history.InformationFileName);
            }
        }

        [Fact]
        public void FolderTypedWithBackslashesAsTheReadmeSaysIsPolledAndMatchedByItsID()
        {
            // With withFolders false, no monitoring or error folder is registered, so the
            // backslash-path folder added next is the only one.
            using (Stores s = new Stores(withFolders: false))
            {
                // On Linux the README has every folder typed as \tmp\..., which MONO_IOMAP reads.
                string mon = s.Mon1.Replace('/', '\\');
                Assert.True(new MonitoringFolderSettings().AddMonitoringFolder(Stores.Folder(1, mon, 60, MonitoringFolderValue.FilterType.Permit)));
                string dest = s.Rule(1, "out", true, Stores.If(C.MonitoringFolderID, "1"));
                File.WriteAllText(Path.Combine(s.Mon1, "a.pdf"), "a");

                // Runs one poll synchronously on the path as typed, with no OnStart, so no timer
                // or watcher takes part.
                Call(new SELLELORService(), "SearchDirectoryFiles", mon);

                Assert.Equal(new[] { "a.csv", "a.pdf" }, Stores.Names(dest));
                // ID 1 in the history shows the backslash path was matched to folder 1's settings.
                Assert.Equal(1, Stores.History().Single().MonitoringFolderID);
            }
        }

        [Fact]
        public void ShortNameWithTheMetadataPrefixIsAnOrdinaryFileAndThePollGoesOn()
        {
            using (Stores s = new Stores())
            {
                string dest = s.Rule(1, "out", true, Stores.If(C.MonitoringFolderID, "1"));
                // The name starts with the metadata prefix but is shorter than MetaPrefix's 25
                // characters. It is expected to arrive as a plain pdf with its own csv, and a.pdf
                // after it.
                File.WriteAllText(Path.Combine(s.Mon1, "@SELLELOR@0#x.pdf"), "x");
                File.WriteAllText(Path.Combine(s.Mon1, "a.pdf"), "a");

                Call(new SELLELORService(), "SearchDirectoryFiles", s.Mon1);

                Assert.Equal(new[] { "@SELLELOR@0#x.csv", "@SELLELOR@0#x.pdf", "a.csv", "a.pdf" }, Stores.Names(dest));
            }
        }

        [Fact]
        public void MetadataSetIsSentAsOneGroupWithItsUserAndValues()
        {
            using (Stores s = new Stores())
            {
                string dest = s.Rule(1, "alice", true, Stores.If(C.UserName, "alice"));
                // Only the first page is passed in, yet the whole set is expected to go as one
                // group.
                string page = Scans.Meta(s.Mon1, "20261214-093000-001_000", "alice", "SCAN_COMPLETE", "2026/12/14 09:30");

                SendFileController controller = new SendFileController();
                Assert.Equal(SendFileController.SendResult.Success, controller.SendScanFile(page));

                // The delivered names lose MetaPrefix and the underscore before the page number,
                // and one csv, named after the first page, covers both pages.
                Assert.Equal(new[] { "20261214-093000-001_000001.csv", "20261214-093000-001_000001.pdf", "20261214-093000-001_000002.pdf" }, Stores.Names(dest));
                // The source folder ends empty, meta_start and meta_end included.
                Assert.Empty(Stores.Names(s.Mon1));
                string csv = File.ReadAllText(Path.Combine(dest, "20261214-093000-001_000001.csv"));
                // The expected date uses DateTime's current-culture string, so the check holds
                // under any culture. The two keywords arrive as one quoted field.
                Assert.EndsWith("20261214-093000-001_000001.pdf,2,20261214-093000-001_000002.pdf,127.0.0.1,ProjectX," + new DateTime(2026, 12, 14, 9, 30, 0) + ",\"K1,K2\"", csv);
                DistributionHistoryDataValue history = Stores.History().Single();
                Assert.Equal("alice", history.UserName);
                // These values come from meta_start's user_name and device_info host_name.
                Assert.Equal("MFP-01", history.SourceMFP);
            }
        }

        [Fact]
        public void SheetExtensionSetIsSentAsOneGroupByItsText()
        {
            using (Stores s = new Stores())
            {
                string dest = s.Rule(1, "projectx", true, Stores.If(C.UserDefined, "ProjectX"));
                string page = Scans.Set(s.Mon1, "SHEET0001scan", "ProjectX");

                SendFileController controller = new SendFileController();
                Assert.Equal(SendFileController.SendResult.Success, controller.SendScanFile(page));

                // Delivered names drop "@SET@" and the "_20261214093000_0001_" tail, so baseName +
                // "001.pdf" remains.
                Assert.Equal(new[] { "SHEET0001scan001.csv", "SHEET0001scan001.pdf", "SHEET0001scan002.pdf" }, Stores.Names(dest));
                Assert.Empty(Stores.Names(s.Mon1));
                Assert.Equal("bob", Stores.History().Single().UserName);
            }
        }

        [Fact]
        public void FileOutsideTheFolderFilterGoesToTheRecycleBinAndAnUnwritableDestinationToTheErrorFolder()
        {
            using (Stores s = new Stores())
            {
                // Rule creates the destination and the delete removes it, leaving a tif rule whose
                // destination does not exist.
                Directory.Delete(s.Rule(1, "missing", true, Stores.If(C.Extension, "tif")));
                string doc = Path.Combine(s.Mon1, "letter.doc");
                File.WriteAllText(doc, "doc");
                string tif = Path.Combine(s.Mon1, "photo.tif");
                File.WriteAllText(tif, "tif");

                // letter.doc is outside folder 1's pdf, tif and txt list, so it is expected in the
                // recycle bin. photo.tif matches the rule but cannot be written, so it is expected
                // in the error folder.
                Assert.Equal(SendFileController.SendResult.MovetoRecyclebin, new SendFileController().SendScanFile(doc));
                Assert.Equal(SendFileController.SendResult.Error, new SendFileController().SendScanFile(tif));

                Assert.Equal(new[] { "letter.csv", "letter.doc" }, Stores.Names(s.Recycle));
                Assert.Equal(new[] { "photo.csv", "photo.tif" }, Stores.Names(s.Err));
                Assert.Empty(Stores.Names(s.Mon1));
                List<DistributionHistoryDataValue> history = Stores.History();
                // History is in call order: the recycle entry first, then the failure whose reason
                // names the missing folder.
                Assert.Equal(DistributionHistoryDataValue.SendingResult.RecycleBin, history[0].Result);
                Assert.Equal("letter.doc", history[0].FileName);
                Assert.Equal(DistributionHistoryDataValue.SendingResult.Fail, history[1].Result);
                Assert.Contains("missing", history[1].Reason);
            }
        }

        [Fact]
        public void EachDeliveryIsHandedToTheTrayProgramsBalloon()
        {
            using (Stores s = new Stores())
            {
                string dest = s.Rule(1, "out", true, Stores.If(C.Extension, "pdf"));
                File.WriteAllText(Path.Combine(s.Mon1, "a.pdf"), "a");
                List<ClassFileInfo.ClassFileInfoEventArg> balloons = new List<ClassFileInfo.ClassFileInfoEventArg>();
                ClassFileInfo tray = new ClassFileInfo();
                tray.OnTrance += balloons.Add;
                SELLELORService service = new SELLELORService();
                // m_msg is set by reflection so the service's notifications reach this tray object
                // and its subscribed list.
                typeof(SELLELORService).GetField("m_msg", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(service, tray);

                Call(service, "SearchDirectoryFiles", s.Mon1);

                ClassFileInfo.ClassFileInfoEventArg balloon = balloons.Single();
                Assert.Equal(s.Mon1, balloon.SourceFilePath);
                Assert.Equal(dest, balloon.DestFilePath);
                // FileList holds the delivered page only, not its csv.
                Assert.Equal(new[] { "a.pdf" }, balloon.FileList);
            }
        }
    }
}
