// Stand-in for the device plug-in's controllers (Fenvevo.Device.Controllers.*): the login to a device's
// authentication service over SOAP, and the connection errors of the device controller.
using System;
using System.Net;
using Fenvevo.Core.Adaptors;
using Fenvevo.Core.Services.Soap.AuthenticationAuthorization;
using Fenvevo.Core.Services.Soap.AuthenticationAuthorization.FiLogin2;

namespace Fenvevo.Device.Controllers.DeviceController
{
    public class ConnectException : Exception
    {
        public ConnectException(string message, Exception inner) : base(message, inner) { }
    }

    public class DeviceControllerTimeoutException : Exception
    {
        public DeviceControllerTimeoutException(string message, Exception inner) : base(message, inner) { }
    }
}

namespace Fenvevo.Device.Controllers.LoginController
{
    public class LoginResult
    {
        public enum LoginResultCodeType { SUCCEEDED, AUTH_FAILED, AUTH_TIME_OUT }

        public LoginResultCodeType ResultCode { get; set; }
        public string UserToken { get; set; }
    }

    public interface ILoginController
    {
        /// <summary>Logs in with the user access login of the adaptor parameters.</summary>
        LoginResult Login(bool force);

        /// <summary>Logs in and out again: whether the login is accepted.</summary>
        bool Login(LoginController.LoginLevel loginLevel, LoginController.LoginLevel wsdlLoginLevel);

        void Logout(string userToken);
    }

    public class LoginController : ILoginController
    {
        public enum LoginLevel { User, nvram, Admin }

        private readonly AdaptorParams adaptorParams;

        private LoginController(AdaptorParams adaptorParams)
        {
            this.adaptorParams = adaptorParams;
        }

        public static ILoginController GetLoginController(AdaptorParams adaptorParams, string modelName, string deviceId)
        {
            return new LoginController(adaptorParams);
        }

        private AuthenticationService Service()
        {
            AuthenticationService service = new AuthenticationService();
            service.Url = adaptorParams.AdaptorSoapParams.Uri.TrimEnd('/') + "/authentication";
            service.Timeout = adaptorParams.AdaptorSoapParams.SoapTimeout;
            return service;
        }

        public LoginResult Login(bool force)
        {
            loginRequest request = new loginRequest();
            request.user_name = adaptorParams.Login;
            request.password = adaptorParams.Password;
            loginResponse response;
            try
            {
                response = Service().login(request);
            }
            catch (WebException e)
            {
                if (e.Status == WebExceptionStatus.Timeout)
                {
                    return new LoginResult { ResultCode = LoginResult.LoginResultCodeType.AUTH_TIME_OUT };
                }
                throw new Fenvevo.Device.Controllers.DeviceController.ConnectException(e.Message, e);
            }
            LoginResult result = new LoginResult();
            result.ResultCode = response.result == LOGIN_RESULT_TYPE.SUCCESS ? LoginResult.LoginResultCodeType.SUCCEEDED
                : response.result == LOGIN_RESULT_TYPE.TIMEOUT ? LoginResult.LoginResultCodeType.AUTH_TIME_OUT : LoginResult.LoginResultCodeType.AUTH_FAILED;
            result.UserToken = response.user_token;
            return result;
        }

        public bool Login(LoginLevel loginLevel, LoginLevel wsdlLoginLevel)
        {
            LoginResult result = Login(true);
            if (result.ResultCode != LoginResult.LoginResultCodeType.SUCCEEDED)
            {
                return false;
            }
            Logout(result.UserToken);
            return true;
        }

        public void Logout(string userToken)
        {
            logoutRequest request = new logoutRequest();
            request.user_token = userToken;
            Service().logout(request);
        }
    }
}
