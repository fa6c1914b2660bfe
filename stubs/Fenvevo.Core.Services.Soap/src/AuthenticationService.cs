// Stand-in for the generated proxy of the device's authentication service: login gives a session token,
// logout ends the session.
using Fenvevo.Core.Services.Soap.AuthenticationAuthorization.FiLogin2;

namespace Fenvevo.Core.Services.Soap.AuthenticationAuthorization
{
    public class AuthenticationService : SoapClient
    {
        public loginResponse login(loginRequest request)
        {
            return Invoke<loginResponse>(request);
        }

        public logoutResponse logout(logoutRequest request)
        {
            return Invoke<logoutResponse>(request);
        }
    }
}

namespace Fenvevo.Core.Services.Soap.AuthenticationAuthorization.FiLogin2
{
    public enum LOGIN_RESULT_TYPE { SUCCESS, FAILED, TIMEOUT }

    public class loginRequest
    {
        public string user_name;
        public string password;
    }

    public class loginResponse
    {
        public LOGIN_RESULT_TYPE result;
        public string user_token;
    }

    public class logoutRequest
    {
        public string user_token;
    }

    public class logoutResponse
    {
        public LOGIN_RESULT_TYPE result;
    }
}
