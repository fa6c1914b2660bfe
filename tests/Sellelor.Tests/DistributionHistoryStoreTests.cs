/*
 * Tests for the distribution history store. One test writes an encrypted history file of 1500
 * entries directly, using the same encryption helper the store reads with, and checks that adding
 * one more entry drops the oldest. The other checks that deletion matches an entry by its date to
 * the second, and that delete-all returns whether there was anything to delete. Each test starts
 * from an emptied data directory through TestData.Reset.
 */
using System;
using System.IO;
using System.Text;
using SELLELOR.Controller.EncryptFile;
using SELLELOR.Data.DistributionHistoryData;
using SELLELOR.Data.DistributionHistoryData.ValueObject;
using Xunit;

namespace Sellelor.Tests
{
    public class DistributionHistoryStoreTests
    {
        /// <summary>
        /// Entries are spaced from this fixed time in whole minutes or seconds, so their order and
        /// their date matches are exact.
        /// </summary>
        private static readonly DateTime start = new DateTime(2026, 1, 1, 0, 0, 0);

        private static DistributionHistoryDataValue Entry(DateTime date)
        {
            return new DistributionHistoryDataValue { DistributionDate = date, FileName = "f.pdf", Result = DistributionHistoryDataValue.SendingResult.RecycleBin };
        }

        [Fact]
        public void LogKeepsAtMost1500EntriesDroppingTheOldest()
        {
            TestData.Reset();
            // The history is written as plain XML under a name with an .xml suffix. It is then
            // encrypted into the name without the suffix, which the store reads, and the plain
            // copy is deleted.
            string file = Path.Combine(TestData.DataDir, "DistributionHistoryData");
            StringBuilder xml = new StringBuilder("<distributionhistorysettings>");
            for (int i = 0; i < 1500; i++)
            {
                xml.Append("<data><result>Fail</result><distributiondate>" + start.AddMinutes(i).ToString("yyyyMMddHHmmss") + "</distributiondate></data>");
            }
            File.WriteAllText(file + ".xml", xml.Append("</distributionhistorysettings>").ToString());
            new EncryptFile().EncryptDataFile(file + ".xml", file);
            File.Delete(file + ".xml");
            var store = new DistributionHistoryData();

            Assert.True(store.AddDistributionHistory(Entry(start.AddDays(2))));

            var list = store.GetDistributionHistoryList();
            Assert.Equal(1500, list.Count);
            // With 1500 entries already stored, one add removes the entry at minute 0. The first
            // entry is then at start plus one minute, and the new entry is last, at index 1499.
            Assert.Equal(start.AddMinutes(1), list[0].DistributionDate);
            Assert.Equal(start.AddDays(2), list[1499].DistributionDate);
            Assert.Equal(DistributionHistoryDataValue.SendingResult.RecycleBin, list[1499].Result);
        }

        [Fact]
        public void DeleteMatchesTheEntryByItsDateToTheSecond()
        {
            TestData.Reset();
            var store = new DistributionHistoryData();
            // On an empty store, delete-all returns false.
            Assert.False(store.DeleteAllDistributionHistoryData());
            store.AddDistributionHistory(Entry(start));
            store.AddDistributionHistory(Entry(start.AddSeconds(1)));

            // Start plus 2s matches no entry. Start plus 1.5s matches the entry at start plus 1s,
            // so the fraction of a second is dropped, not rounded.
            Assert.False(store.DeleteDistributionHistoryData(Entry(start.AddSeconds(2))));
            Assert.True(store.DeleteDistributionHistoryData(Entry(start.AddSeconds(1).AddMilliseconds(500))));
            Assert.Equal(start, Assert.Single(store.GetDistributionHistoryList()).DistributionDate);
            Assert.True(store.DeleteAllDistributionHistoryData());
            Assert.Empty(store.GetDistributionHistoryList());
        }
    }
}
