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
            HostWorkspace.SetSpooler(
                "<Driver name='Fenvevo P1' manufacturer='Fenvevo' environment='Windows x64' version='3' />" +
                "<Driver name='Other X' manufacturer='Other' environment='Windows x64' version='3' />" +
                "<Port name='IP_10' monitor='Standard TCP/IP Port' address='10.1.2.3' />" +
                "<Printer name='Front' driver='Fenvevo P1' port='IP_10' share='' default='0' comment='Hall, left' />" +
                "<Printer name='Back' driver='Other X' port='LPT1:' share='' default='0' comment='' />");
            HostController controller = HostController.Instance;

            PrinterList printers = new PrinterList();
            controller.EnumPrinters("localhost", "", "", "", ref printers);
            PrinterObject front = new PrinterObject();
            HostResult info = controller.GetPrinterInfo("localhost", "", "", "", "Front", ref front);

            Assert.Equal(new[] { "Front" }, Enumerable.Range(0, printers.Count).Select(i => printers[i].PrinterName));
            Assert.True(info.Status);
            Assert.Equal("Hall, left", front.Comment);
            Assert.False(front.Shared);
            Assert.Equal("10.1.2.3", front.PortHost_IP);
            Assert.Equal("Standard TCP/IP Port", front.PortMonitor);
        }
    }
}
