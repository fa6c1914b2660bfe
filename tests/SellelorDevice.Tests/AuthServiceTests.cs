using System.ServiceModel;
using SELLELOR.Controller.AuthServiceController;
using SellelorDevice;
using Xunit;

namespace SellelorDevice.Tests
{
    public class AuthServiceTests
    {
        [Fact]
        public void LoginReadsUserInformationAndLogsOut()
        {
            using (DeviceStandIn device = new DeviceStandIn("TestModel"))
            {
                device.AddUser("alice", "secret", "Alice", "alice@example.org", "ADMINISTRATOR");
                authentication_authorizationClient client = new authentication_authorizationClient(new BasicHttpBinding(), new EndpointAddress(device.Address));

                login_systemResponse login = client.login_system(new login_systemRequest { userid = "alice", password = "secret", authentication_method = "LOCAL_AUTHENTICATION" });
                Assert.Equal("SUCCESS", login.result);

                get_user_informationResponse info = client.get_user_information(new get_user_informationRequest { usertoken = login.usertoken });
                Assert.Equal("SUCCESS", info.result);
                Assert.Equal("Alice", info.user_information.user_name);
                Assert.Equal("ADMINISTRATOR", info.user_information.access_level);

                Assert.Equal("SUCCESS", client.logout_system(new logout_systemRequest { usertoken = login.usertoken }).result);
                // After logout, the same token is refused with INVALID_TOKEN_ERROR.
                Assert.Equal("INVALID_TOKEN_ERROR", client.get_user_information(new get_user_informationRequest { usertoken = login.usertoken }).result);

                login_systemResponse refused = client.login_system(new login_systemRequest { userid = "alice", password = "wrong", authentication_method = "LOCAL_AUTHENTICATION" });
                // A wrong password returns the invalid password or user ID code and leaves the
                // token null.
                Assert.Equal(AuthServiceController_RESULT_CODE_TYPE.INVALID_PASSWORD_OR_USERID_ERROR, refused.result);
                Assert.Null(refused.usertoken);
            }
        }
    }
}
