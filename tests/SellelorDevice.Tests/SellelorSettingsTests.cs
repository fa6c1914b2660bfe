using System.ServiceModel;
using LanreraService.SellelorServiceController;
using SellelorDevice;
using Xunit;

namespace SellelorDevice.Tests
{
    public class SellelorSettingsTests
    {
        [Fact]
        public void LoginAndReadMetadataOfAStoredScan()
        {
            using (DeviceStandIn device = new DeviceStandIn("TestModel"))
            {
                device.AddUser("bob", "pw", "Bob", "bob@example.org", "USER");
                device.StoreImage("scan0001.pdf");
                sellelor_settingsClient client = new sellelor_settingsClient(new BasicHttpBinding(), new EndpointAddress(device.Address));

                login_systemResponse login = client.login_system(new login_systemRequest { userid = "bob", password = "pw", authentication_method = AUTHENTICATION_TYPE.LOCAL_AUTHENTICATION });
                Assert.Equal(RESULT_CODE_TYPE.SUCCESS, login.result);
                Assert.Equal(ACCESS_LEVEL_TYPE.USER, client.get_user_information(new get_user_informationRequest { usertoken = login.usertoken }).user_information.access_level);

                // The metadata request carries only the file name, not the token.
                get_metadataResponse metadata = client.get_metadata(new get_metadataRequest { image_file_name = "scan0001.pdf" });
                Assert.Equal(RESULT_CODE_TYPE.SUCCESS, metadata.result);
                Assert.NotNull(metadata.metadata_information);
                Assert.Equal(RESULT_CODE_TYPE.INFORMATION_NOT_FOUND_ERROR, client.get_metadata(new get_metadataRequest { image_file_name = "missing.pdf" }).result);

                Assert.Equal(RESULT_CODE_TYPE.SUCCESS, client.logout_system(new logout_systemRequest { usertoken = login.usertoken }).result);
                Assert.Equal(0, device.SessionCount);
            }
        }
    }
}
