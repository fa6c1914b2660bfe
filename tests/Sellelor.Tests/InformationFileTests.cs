/*
 * Tests CreateInformationFile on one sample MetaDataValue: the single CSV line it writes, that
 * only the csv type writes a file and an empty name gives null, and a SaveData then GetData round
 * trip. The sample has a comma in a file name, quotes in user text and a list of selections, so
 * the CSV quoting rules are all exercised.
 */
using System;
using System.Collections.Generic;
using System.IO;
using SELLELOR.Data.CreateInformationFile;
using SELLELOR.Data.CreateInformationFile.ValueObject;
using Xunit;

namespace Sellelor.Tests
{
    public class InformationFileTests
    {
        private static MetaDataValue Meta()
        {
            // "a,1.pdf" holds a comma, so the CSV has to quote this field.
            MetaDataValue meta = new MetaDataValue { FirstFileName = "a,1.pdf", FileNumber = 2, LastFileName = "b.pdf", IPAddress = "127.0.0.1" };
            MetaDataValue.InputData input = new MetaDataValue.InputData { sUserName = "alice", sDeviceName = "mfp" };
            input.userInputData = new List<MetaDataValue.UserData> {
                new MetaDataValue.UserData { sData = "say \"hi\"" },
                new MetaDataValue.UserData { itemSelections = new List<string> { "s1", "s2" }, dateTime = new DateTime(2026, 1, 1) } };
            meta.InputValue = input;
            return meta;
        }

        [Fact]
        public void CsvInformationFileIsOneQuotedLine()
        {
            string path = new CreateInformationFile().CreateFile(Meta(), "info-test.csv", CreateInformationFile.FileType.csv);
            // "a,1.pdf" is quoted because of its comma, the user text is quoted with its inner
            // quotes doubled, and the selections are joined into "s1,s2"; plain fields stay
            // unquoted and the date is not written.
            Assert.Equal("\"a,1.pdf\",2,b.pdf,127.0.0.1,\"say \"\"hi\"\"\",\"s1,s2\"", File.ReadAllText(path));
            // DeleteData returns true and the file is gone afterwards.
            Assert.True(new CreateInformationFile().DeleteData(path));
            Assert.False(File.Exists(path));

            MetaDataValue noSelection = Meta();
            noSelection.InputValue.userInputData[1] = new MetaDataValue.UserData { itemSelections = new List<string>(), dateTime = new DateTime(2026, 1, 1) };
            path = new CreateInformationFile().CreateFile(noSelection, "info-test.csv", CreateInformationFile.FileType.csv);
            // With no selections the last field is empty, so the line ends with a comma.
            Assert.Equal("\"a,1.pdf\",2,b.pdf,127.0.0.1,\"say \"\"hi\"\"\",", File.ReadAllText(path));
            new CreateInformationFile().DeleteData(path);
        }

        [Fact]
        public void OnlyCsvWritesAFile()
        {
            string name = "info-test-" + Guid.NewGuid().ToString("N");
            new CreateInformationFile().CreateFile(Meta(), name, CreateInformationFile.FileType.xml);
            // A unique name ensures no earlier run left a file that would make this check pass or
            // fail wrongly.
            Assert.False(File.Exists(Path.Combine(Path.GetTempPath(), name)));
            // An empty file name gives null and no path.
            Assert.Null(new CreateInformationFile().CreateFile(Meta(), "", CreateInformationFile.FileType.csv));
        }

        [Fact]
        public void SavedMetadataIsReadBack()
        {
            var info = new CreateInformationFile();
            MetaDataValue meta = Meta();
            // The second entry holds only a date, so the round trip of a time of day is checked.
            meta.InputValue.userInputData[1] = new MetaDataValue.UserData { dateTime = new DateTime(2026, 3, 4, 5, 6, 7) };
            meta.InputValue.userInputData.Add(new MetaDataValue.UserData { itemSelections = new List<string> { "s1", "s2" } });
            string path = info.SaveData(meta);

            MetaDataValue read = info.GetData(path);
            // The file is deleted before any assertion, so a failure leaves nothing behind.
            info.DeleteData(path);
            // The six scalar fields are compared as one array, so a failure shows all of them
            // together.
            Assert.Equal(new object[] { "127.0.0.1", 2, "a,1.pdf", "b.pdf", "alice", "mfp" },
                new object[] { read.IPAddress, read.FileNumber, read.FirstFileName, read.LastFileName, read.InputValue.sUserName, read.InputValue.sDeviceName });
            Assert.Equal("say \"hi\"", read.InputValue.userInputData[0].sData);
            Assert.Equal(new DateTime(2026, 3, 4, 5, 6, 7), read.InputValue.userInputData[1].dateTime);
            Assert.Equal(new[] { "s1", "s2" }, read.InputValue.userInputData[2].itemSelections);
        }
    }
}
