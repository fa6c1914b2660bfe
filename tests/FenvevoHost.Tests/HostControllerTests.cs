/*
 * Drives HostController against a spooler that HostWorkspace.SetSpooler describes in XML. It
 * covers listing printers, reading one printer's record, installing a driver from an INF file
 * written to a temporary path, and the INF queries for models, versions and driver type. Each test
 * sets up its own spooler or files and deletes the files in finally.
 */
using System.Linq;
using Fenvevo.Host.HostController;
using Xunit;

namespace FenvevoHost.Tests
{
    [Collection("Host")]
    public class HostControllerTests
    {
        [Fact]
        public void QueuesOfOtherMakersAreLeftOutAndAQueuesRecordIsDecoded()
        {
            // Front uses a driver from one manufacturer and Back a driver from another, so Back
            // must be left out of the list.
            HostWorkspace.SetSpooler(
                "<Driver name='Fenvevo P1' manufacturer='Fenvevo' environment='Windows x64' version='3' />" +
                "<Driver name='Other X' manufacturer='Other' environment='Windows x64' version='3' />" +
                "<Port name='IP_10' monitor='Standard TCP/IP Port' address='10.1.2.3' />" +
                "<Printer name='Front' driver='Fenvevo P1' port='IP_10' share='' default='0' comment='Hall, left' />" +
                "<Printer name='Back' driver='Other X' port='LPT1:' share='' default='0' comment='' />");
            HostController controller = HostController.Instance;

            PrinterList printers = new PrinterList();
            // EnumPrinters fills the list passed by ref; empty credentials are used for the local
            // host.
            controller.EnumPrinters("localhost", "", "", "", ref printers);
            PrinterObject front = new PrinterObject();
            // The record is decoded field by field. The comment keeps its comma, an empty share
            // name means not shared, and the address and monitor come from the port the printer
            // names.
            HostResult info = controller.GetPrinterInfo("localhost", "", "", "", "Front", ref front);

            Assert.Equal(new[] { "Front" }, Enumerable.Range(0, printers.Count).Select(i => printers[i].PrinterName));
            Assert.True(info.Status);
            Assert.Equal("Hall, left", front.Comment);
            Assert.False(front.Shared);
            Assert.Equal("10.1.2.3", front.PortHost_IP);
            Assert.Equal("Standard TCP/IP Port", front.PortMonitor);
        }

        [Fact]
        public void InstallingADriverFromAnInfAddsTheModelItNamesWithItsVersion()
        {
            // An empty spooler, so the driver list afterwards holds only what this test installs.
            HostWorkspace.SetSpooler("");
            string inf = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "fenvevo-" + System.Guid.NewGuid().ToString("N") + ".inf");
            // The INF names a single model and gives its version after the comma on the DriverVer
            // line.
            System.IO.File.WriteAllText(inf, "[Version]\r\nDriverVer=01/02/2024,4.5.6.7\r\n[Manufacturer]\r\n%MAKER%=Models,NTamd64\r\n" +
                "[Models.NTamd64]\r\n\"Fenvevo P9\" = P9_Install\r\n[Strings]\r\nMAKER=\"Fenvevo\"\r\n");
            HostController controller = HostController.Instance;
            try
            {
                // A model the INF does not name is refused with error code 1797, and the named
                // model is installed; Single below shows nothing else was added.
                HostResult unknown = controller.InstallDriver("localhost", "", "", "", "Fenvevo P8", inf, HostController.EEnvironment.x64);
                HostResult installed = controller.InstallDriver("localhost", "", "", "", "Fenvevo P9", inf, HostController.EEnvironment.x64);
                DriverList drivers = new DriverList();
                controller.EnumDrivers("localhost", "", "", "", HostController.EEnvironment.x64, ref drivers);

                Assert.False(unknown.Status);
                Assert.Equal(1797, unknown.LastErrorCode);
                Assert.True(installed.Status);
                DriverObject driver = Assert.Single(Enumerable.Range(0, drivers.Count).Select(i => drivers[i]));
                Assert.Equal("Fenvevo P9", driver.DriverName);
                // The display version is the version part of DriverVer, 4.5.6.7.
                Assert.Equal("4.5.6.7", driver.DisplayVersion);
            }
            finally
            {
                System.IO.File.Delete(inf);
            }
        }

        [Fact]
        public void InfQueriesAnswerFromTheInfThroughTheNativeLibrary()
        {
            string dir = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "fenvevo-" + System.Guid.NewGuid().ToString("N"));
            System.IO.Directory.CreateDirectory(dir);
            string x64 = System.IO.Path.Combine(dir, "x64.inf"), dual = System.IO.Path.Combine(dir, "dual.inf");
            string x86 = System.IO.Path.Combine(dir, "x86.inf"), other = System.IO.Path.Combine(dir, "other.inf");
            // Written as UTF-16, with a comment line and an inline comment after a two-part
            // version. One model is named through a %P9% token resolved from [Strings], and
            // another is quoted with an extra field after the comma.
            System.IO.File.WriteAllText(x64, "; comment\r\n[Version]\r\nSignature=\"$Windows NT$\"\r\nClass=Printer\r\nDriverVer = 03/04/2024, 5.2 ; two parts\r\n" +
                "[Manufacturer]\r\n%MAKER%=Models,NTamd64\r\n[Models.NTamd64]\r\n%P9% = P9_Install\r\n\"Fenvevo P10\" = P10_Install, hwid\r\n" +
                "[Strings]\r\nMAKER=\"Fenvevo\"\r\nP9=\"Fenvevo P9\"\r\n", System.Text.Encoding.Unicode);
            // Model sections for both x86 and x64, with P1 in both.
            System.IO.File.WriteAllText(dual, "[Version]\r\nClass=Printer\r\nDriverVer=01/02/2024,4.5.6.7\r\n[Manufacturer]\r\nFenvevo=M,NTx86,NTamd64\r\n" +
                "[M.NTx86]\r\n\"Fenvevo P1\"=I\r\n[M.NTamd64]\r\n\"Fenvevo P1\"=I\r\n\"Fenvevo P2\"=I\r\n");
            // An undecorated model section, then a file whose Class is not Printer.
            System.IO.File.WriteAllText(x86, "[Version]\r\nClass=Printer\r\nDriverVer=01/02/2024,4.5.6.7\r\n[Manufacturer]\r\nFenvevo=M\r\n[M]\r\n\"Fenvevo P1\"=I\r\n");
            System.IO.File.WriteAllText(other, "[Version]\r\nClass=Net\r\nDriverVer=01/02/2024,4.5.6.7\r\n[Manufacturer]\r\nFenvevo=M\r\n[M]\r\n\"Fenvevo N1\"=I\r\n");
            HostController controller = HostController.Instance;
            try
            {
                // The list starts with an entry that must be gone afterwards, so GetInfModels
                // replaces the contents rather than appending.
                System.Collections.ArrayList models = new System.Collections.ArrayList { "left from before" };
                controller.GetInfModels(x64, ref models);
                System.Collections.ArrayList dualModels = new System.Collections.ArrayList();
                controller.GetInfModels(dual, ref dualModels);

                Assert.Equal(new object[] { "Fenvevo P9", "Fenvevo P10" }, models.ToArray());
                // The two-part 5.2 is padded to four parts for GetInfVersion but kept as written
                // for the display version. The inline comment is not part of either.
                Assert.Equal("5.2.0.0", controller.GetInfVersion(x64));
                Assert.Equal("5.2", controller.GetInfDisplayVersion(x64));
                // Only NTamd64 gives x64 and a plain section gives x86. Both decorations together,
                // or a class other than Printer, give none.
                Assert.Equal(HostController.EEnvironment.x64, controller.GetInfDriverType(x64));
                // P1 appears in both sections yet is listed once, followed by P2.
                Assert.Equal(new object[] { "Fenvevo P1", "Fenvevo P2" }, dualModels.ToArray());
                Assert.Equal(HostController.EEnvironment.none, controller.GetInfDriverType(dual));
                Assert.Equal(HostController.EEnvironment.x86, controller.GetInfDriverType(x86));
                Assert.Equal(HostController.EEnvironment.none, controller.GetInfDriverType(other));
                // A missing file gives an empty version instead of an exception.
                Assert.Equal("", controller.GetInfVersion(System.IO.Path.Combine(dir, "missing.inf")));
            }
            finally
            {
                System.IO.Directory.Delete(dir, true);
            }
        }
    }
}
