/*
 * Tests the monitoring-folder store directly. Each save leaves only the encrypted file, with no
 * plain .xml copy. The folder ID is the key for add, update and delete, and update refuses a path
 * that does not exist. Every test starts from an empty data directory.
 */
using System;
using System.Collections.Generic;
using System.IO;
using SELLELOR.Data.EnvironmentData;
using SELLELOR.Data.EnvironmentData.ValueObject;
using Xunit;

namespace Sellelor.Tests
{
    public class MonitoringFolderStoreTests
    {
        // The store writes every list it is given; a value carries empty filter and user lists, as the reader gives back.
        private static MonitoringFolderValue Folder(int id, string path)
        {
            var v = new MonitoringFolderValue { FolderID = id, FolderPath = path };
            v.FilterInfo = new MonitoringFolderValue.FilterParam { sFilterList = new List<string>() };
            v.UserName = new List<MonitoringFolderValue.UserNameParam>();
            return v;
        }

        [Fact]
        public void AddedFolderIsReadBackFromTheEncryptedFile()
        {
            TestData.Reset();
            var store = new MonitoringFolderSettings();
            Assert.True(store.AddMonitoringFolder(Folder(1, "/tmp")));
            // After the save, no plain .xml copy is left beside the encrypted file.
            Assert.False(File.Exists(Path.Combine(TestData.DataDir, "MonitoringFolderSettings.xml")));
            var list = store.GetMonitoringFolderList();
            Assert.Single(list);
            Assert.Equal("/tmp", list[0].FolderPath);
            // Folder never sets an interval, so the value read back is the default constant.
            Assert.Equal(MonitoringFolderValue.INTEVAL_DEFAULT, list[0].IntervalValue);
        }

        [Fact]
        public void AddRefusesAnIdThatIsTaken()
        {
            TestData.Reset();
            var store = new MonitoringFolderSettings();
            Assert.True(store.AddMonitoringFolder(Folder(1, "/tmp")));
            // A second add with ID 1 is refused, and the first path stays stored.
            Assert.False(store.AddMonitoringFolder(Folder(1, "/var")));
            Assert.Equal("/tmp", Assert.Single(store.GetMonitoringFolderList()).FolderPath);
        }

        [Fact]
        public void UpdateRefusesAMissingFolderOrAnUnknownId()
        {
            TestData.Reset();
            var store = new MonitoringFolderSettings();
            store.AddMonitoringFolder(Folder(1, "/tmp"));
            // A missing path fails even for a known ID, and an unknown ID fails even with a real
            // path.
            Assert.False(store.UpdateMonitoringFolder(Folder(1, "/no/such/folder")));
            Assert.False(store.UpdateMonitoringFolder(Folder(2, "/var")));
            Assert.True(store.UpdateMonitoringFolder(Folder(1, "/var")));
            Assert.Equal("/var", Assert.Single(store.GetMonitoringFolderList()).FolderPath);
        }

        [Fact]
        public void DeleteRemovesOnlyThatIdAndDeleteAllLeavesAnEmptyList()
        {
            TestData.Reset();
            var store = new MonitoringFolderSettings();
            // Deleting from a store that was never written returns false.
            Assert.False(store.DeleteMonitoringFolder(Folder(1, "/tmp")));
            store.AddMonitoringFolder(Folder(1, "/tmp"));
            store.AddMonitoringFolder(Folder(2, "/var"));
            // Delete matches on the ID alone, so a null path still removes folder 1.
            Assert.True(store.DeleteMonitoringFolder(Folder(1, null)));
            Assert.Equal(2, Assert.Single(store.GetMonitoringFolderList()).FolderID);
            // After delete-all the list reads as empty, not null.
            Assert.True(store.DeleteAllMonitoringFolder());
            Assert.Empty(store.GetMonitoringFolderList());
        }
    }
}
