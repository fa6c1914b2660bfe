/*
 * Gives each test a clean world. The constructor wipes and recreates the Data folder under the
 * application base directory and makes a unique temp Root with monitored, error and recycle-bin
 * folders. It then registers these through the settings classes. Rule, If and Folder build further
 * settings, History and Names read results back, and Dispose deletes Root. Since every instance
 * rewrites the same Data folder, the assembly attribute keeps tests from running side by side.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using SELLELOR.Data.DistributionHistoryData;
using SELLELOR.Data.DistributionHistoryData.ValueObject;
using SELLELOR.Data.EnvironmentData;
using SELLELOR.Data.EnvironmentData.ValueObject;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SellelorService.Tests
{
    /// <summary>
    /// A fresh Data folder (this test project's own bin\Data) and fresh temp folders: two monitored
    /// folders (1 polled, 2 watched), error and recycle-bin folders, and destinations.
    /// </summary>
    public class Stores : IDisposable
    {
        /// <summary>
        /// Unique per instance; the folder properties below are derived from it on each read, not
        /// stored.
        /// </summary>
        public readonly string Root;
        public string Mon1 { get { return Path.Combine(Root, "mon1"); } }
        public string Mon2 { get { return Path.Combine(Root, "mon2"); } }
        public string Err { get { return Path.Combine(Root, "err"); } }
        public string Recycle { get { return Path.Combine(Root, "recycle"); } }

        /// <summary>
        /// Runs once, before the first Stores is made. It changes the setup only when the separator
        /// is missing, so a base directory already ending in one is left alone.
        /// </summary>
        static Stores()
        {
            // The runner's domain on Mono has no closing separator on its base directory, which
            // the stores' BaseDirectory + "Data\..." paths need (the service's Main does the same).
            if (!AppDomain.CurrentDomain.BaseDirectory.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                // SetupInformationNoCopy is a non-public property looked up by name. If it is
                // absent, GetProperty returns null and this line throws.
                AppDomainSetup setup = (AppDomainSetup)typeof(AppDomain).GetProperty("SetupInformationNoCopy", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(AppDomain.CurrentDomain, null);
                setup.ApplicationBase = setup.ApplicationBase + Path.DirectorySeparatorChar;
            }
        }

        public Stores(bool keepDeletedFiles = true, bool withFolders = true)
        {
            // The recursive delete removes settings and history left by the previous test.
            string data = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data");
            if (Directory.Exists(data))
            {
                Directory.Delete(data, true);
            }
            Directory.CreateDirectory(data);

            // The N format gives 32 hex digits without hyphens, so each instance gets its own
            // folder tree.
            Root = Path.Combine(Path.GetTempPath(), "svc-" + Guid.NewGuid().ToString("N"));
            foreach (string dir in new[] { Mon1, Mon2, Err, Recycle })
            {
                Directory.CreateDirectory(dir);
            }
            // The recycle bin is always registered, even when withFolders is false.
            if (withFolders)
            {
                MonitoringFolderSettings folders = new MonitoringFolderSettings();
                // Folder 1 has interval 1 and an individual filter of pdf, tif and txt. Folder 2
                // has interval 0 and permits every file; the service tests expect a watcher for
                // it.
                Assert.True(folders.AddMonitoringFolder(Folder(1, Mon1, 1, MonitoringFolderValue.FilterType.IndividualSetting, "pdf", "tif", "txt")));
                Assert.True(folders.AddMonitoringFolder(Folder(2, Mon2, 0, MonitoringFolderValue.FilterType.Permit)));
                Assert.True(new ErrorFolderSettings().SetErrorFolderSettings(new ErrorFolderSettingValue { ErrorFolderPath = Err }));
            }
            Assert.True(new RecycleBinSettings().SetRecycleBinSettings(new RecycleBinValue { FolderPath = Recycle, KeepDeletedFile = keepDeletedFiles }));
        }

        /// <summary>
        /// Pop-ups are on and the user list is empty. The extensions become the filter list, which
        /// is empty when none are given.
        /// </summary>
        public static MonitoringFolderValue Folder(int id, string path, int interval, MonitoringFolderValue.FilterType filterType, params string[] extensions)
        {
            MonitoringFolderValue.FilterParam filter = new MonitoringFolderValue.FilterParam();
            filter.filterType = filterType;
            filter.sFilterList = new List<string>(extensions);
            return new MonitoringFolderValue
            {
                FolderID = id, FolderPath = path, IntervalValue = interval, DisplayPopup = true,
                FilterInfo = filter, UserName = new List<MonitoringFolderValue.UserNameParam>()
            };
        }

        /// <summary>Adds a rule with the given input conditions and one new destination folder under Root.</summary>
        public string Rule(int id, string destination, bool attachInfoFile, params DistributionSettingsValue.InputCondition[] conditions)
        {
            // The destination is a new subfolder of Root, named after the rule, and the name is
            // also the display name. The Assert fails the test if the store refuses the rule.
            string dest = Path.Combine(Root, destination);
            Directory.CreateDirectory(dest);
            DistributionSettingsValue rule = new DistributionSettingsValue { DistributionID = id, DisplayName = destination, AttachInfoFile = attachInfoFile };
            rule.InputConditionList.AddRange(conditions);
            DistributionSettingsValue.OutputCondition output = new DistributionSettingsValue.OutputCondition();
            output.sDestination = dest;
            rule.OutputConditionList.Add(output);
            Assert.True(new DistributionSettings().AddDistributionSettings(rule));
            return dest;
        }

        /// <summary>
        /// Builds one condition of the given type and value, for example If(C.Extension, "pdf").
        /// </summary>
        public static DistributionSettingsValue.InputCondition If(DistributionSettingsValue.ConditionType type, string value)
        {
            DistributionSettingsValue.InputCondition condition = new DistributionSettingsValue.InputCondition();
            condition.conditionType = type;
            condition.sValue = value;
            return condition;
        }

        public static List<DistributionHistoryDataValue> History()
        {
            // A null list from the store becomes an empty one, so callers can use Single or Empty
            // directly.
            return new DistributionHistoryData().GetDistributionHistoryList() ?? new List<DistributionHistoryDataValue>();
        }

        public static string[] Names(string dir)
        {
            if (!Directory.Exists(dir))
            {
                return new string[0];
            }
            string[] names = Array.ConvertAll(Directory.GetFiles(dir), Path.GetFileName);
            Array.Sort(names, StringComparer.Ordinal);
            return names;
        }

        public void Dispose()
        {
            // Only IOException is swallowed, so a folder still held open does not fail the test.
            // The Data folder stays until the next constructor wipes it.
            try { Directory.Delete(Root, true); } catch (IOException) { }
        }
    }
}
