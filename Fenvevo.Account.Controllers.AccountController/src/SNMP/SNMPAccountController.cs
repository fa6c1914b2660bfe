using System;
using System.Collections.Generic;
using Fenvevo.Core.Adaptors;
using Fenvevo.Account.Controllers.AccountController.ModelHandling;
using Fenvevo.Account.Controllers.AccountController.ValueObjects;
using Fenvevo.Core.Services.Soap.DeviceSettingManagement.AccountingManagement;
using Fenvevo.Device.Controllers.LoginController;

namespace Fenvevo.Account.Controllers.AccountController.SNMP
{
    /// <summary>
    /// The device facts beside the account service: the model's facts (MFP, fax ports, limits, media)
    /// from the model data, the number of accounts from the device, and the adjustment of an
    /// account's counters to what the device's settings make applicable.
    /// </summary>
    public class SNMPAccountController
    {
        private readonly AdaptorParams adaptorParams;
        private readonly string modelName;
        private readonly string deviceId;
        private readonly AccountModel model;
        private string userToken;

        private SNMPAccountController(AdaptorParams adaptorParams, string modelName, string deviceId)
        {
            this.adaptorParams = adaptorParams;
            this.modelName = modelName;
            this.deviceId = deviceId;
            this.model = AccountModel.GetModel(modelName);
        }

        public static SNMPAccountController GetController(AdaptorParams adaptorParams, string modelName, string deviceId)
        {
            return new SNMPAccountController(adaptorParams, modelName, deviceId);
        }

        /// <summary>Logs in to the device; false when the model is unknown or the login is refused.</summary>
        public bool UnlockSecurity()
        {
            if (model == null) return false;
            LoginResult result = LoginController.GetLoginController(adaptorParams, modelName, deviceId).Login(true);
            userToken = result.UserToken;
            return result.ResultCode == LoginResult.LoginResultCodeType.SUCCEEDED;
        }

        public bool IsMfpModel() { return model.IsMFP; }
        public int GetFaxPortNum() { return model.FaxPorts; }
        public bool GetJapanMetric() { return false; }
        public int CountLimitBase() { return 1; }
        public int CountLimitMax() { return model.CountLimitMax; }
        public List<string> GetMediaNameList() { return new List<string>(model.Media_Size); }
        public List<string> GetMediaTypeList() { return new List<string>(model.Media_Type); }

        /// <summary>The number of accounts on the device, counted through its account list; the login of
        /// UnlockSecurity ends with it.</summary>
        public int GetAccountCount()
        {
            AccountManagementService service = new AccountManagementService();
            service.Url = adaptorParams.AdaptorSoapParams.Uri.TrimEnd('/') + "/account_management";
            service.Timeout = adaptorParams.AdaptorSoapParams.SoapTimeout;
            service.UserToken = userToken;
            create_account_information_enumerationResponse enumeration = service.create_account_information_enumeration(new create_account_information_enumerationRequest { number = 100 });
            if (enumeration.result != RESULT_CODE_TYPE.NORMAL) return -1;
            int count = 0;
            try
            {
                while (true)
                {
                    get_account_information_listResponse list = service.get_account_information_list(new get_account_information_listRequest { enumeration = enumeration.enumeration });
                    if (list.result != RESULT_CODE_TYPE.NORMAL && list.result != RESULT_CODE_TYPE.ENUM_END) return -1;
                    if (list.account_information != null) count += list.account_information.Length;
                    if (list.result == RESULT_CODE_TYPE.ENUM_END) return count;
                }
            }
            finally
            {
                service.destroy_account_information_enumeration(new destroy_account_information_enumerationRequest { enumeration = enumeration.enumeration });
                LoginController.GetLoginController(adaptorParams, modelName, deviceId).Logout(userToken);
            }
        }

        /// <summary>
        /// Marks as not applicable (-1) the counters the device's settings rule out: without fax ports
        /// the fax counters, and the media counters without a paper size.
        /// </summary>
        public AccountsValue Counteradjust(AccountsValue value, balancePatterns pattern, int faxPorts, List<string> mediaSize, bool isAdjust)
        {
            if (!isAdjust) return value;
            if (faxPorts <= 0)
            {
                value.Count_FaxSend = -1;
                value.FaxSendTime = -1;
                value.Count_FaxReceivePrint = -1;
                value.Count_ScanFax = -1;
            }
            int[] media = { value.Count_Media1, value.Count_Media2, value.Count_Media3, value.Count_Media4, value.Count_Media5 };
            for (int i = 0; i < media.Length; i++)
            {
                if (mediaSize == null || i >= mediaSize.Count || string.Equals(mediaSize[i], "None", StringComparison.OrdinalIgnoreCase))
                {
                    media[i] = -1;
                }
            }
            value.Count_Media1 = media[0];
            value.Count_Media2 = media[1];
            value.Count_Media3 = media[2];
            value.Count_Media4 = media[3];
            value.Count_Media5 = media[4];
            return value;
        }
    }
}
