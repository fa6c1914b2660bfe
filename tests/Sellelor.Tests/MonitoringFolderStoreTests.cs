using System;
using System.IO;
using SELLELOR.Data.EnvironmentData;
using SELLELOR.Data.EnvironmentData.ValueObject;
using Xunit;

namespace Sellelor.Tests
{
    public class MonitoringFolderStoreTests
    {
        [Fact]
        public void AddedFolderIsReadBackFromTheEncryptedFile()
        {
            Directory.CreateDirectory(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data"));
            var store = new MonitoringFolderSettings();
            store.DeleteAllMonitoringFolder();
            var v = new MonitoringFolderValue { FolderID = 1, FolderPath = "/tmp" };
            Assert.True(store.AddMonitoringFolder(v));
            var list = store.GetMonitoringFolderList();
            Assert.Single(list);
            Assert.Equal("/tmp", list[0].FolderPath);
        }
    }
}
