using System.ServiceModel;
using SELLELOR.Controller.PanelServiceController;
using SellelorDevice;
using Xunit;

namespace SellelorDevice.Tests
{
    public class PanelSettingTests
    {
        [Fact]
        public void ServiceInformationNamesTheDeviceModel()
        {
            using (DeviceStandIn device = new DeviceStandIn("TestModel"))
            {
                panel_settingClient client = new panel_settingClient(new BasicHttpBinding(), new EndpointAddress(device.Address));

                get_service_informationResponse information = client.get_service_information(new get_service_informationRequest());

                Assert.Equal(RESULT_CODE_TYPE.SUCCESS, information.result);
                // The model name comes back exactly as it was passed to the DeviceStandIn
                // constructor.
                Assert.Equal("TestModel", information.model_name);
            }
        }
    }
}
