/*
 * Manages the user accounts of one device through two SOAP services: an account-management service
 * and a device-settings service. An SNMP account controller supplies the account count, model
 * facts and media lists. Callers bracket operations with UnlockSecurity and LockSecurity, which
 * log in through the login controller and set or clear the session token on the service stubs.
 * Bulk add, edit and remove send accounts in batches of 20 and fire one result event per batch.
 * They stop when a cancel event for this device's ID arrives. Readers turn device entries and
 * counters into AccountsValue objects, and CreateSetData turns them back into device entries.
 */
using System ;
using System.Collections.Generic ;
using log4net ;
using Fenvevo.Account.Controllers.AccountController ;
using Fenvevo.Account.Controllers.AccountController.ModelHandling ;
using Fenvevo.Account.Controllers.AccountController.Exceptions ;
using Fenvevo.Account.Controllers.AccountController.ValueObjects ;
using Fenvevo.Account.Controllers.AccountController.SNMP ;
using Fenvevo.Core.Adaptors ;
using Fenvevo.Core.Adaptors.Soap ;
using Fenvevo.Core.Services.Soap ;
using Fenvevo.Core.Services.Soap.AuthenticationAuthorization ;
using Fenvevo.Core.Services.Soap.AuthenticationAuthorization.FiLogin2 ;
using Fenvevo.Core.Services.Soap.DeviceSettingManagement.AccountingManagement ;
using DeviceSettings = Fenvevo.Core.Services.Soap.DeviceSettingManagement.DeviceSettings ;
using Fenvevo.Device.Controllers.LoginController ;
using Fenvevo.Core.Services.Messaging ;


namespace Fenvevo.Account.Controllers.AccountController.BRAVALIA
{
	/// <summary>
	/// This class is BRAVALIAAccountController
	/// </summary>
	public class BRAVALIAAccountController : AccountController
	{
        #region Constant
        /// <summary>
        /// Number of per-media counter slots, matching the five kinds PRINT_MEDIA1 to PRINT_MEDIA5;
        /// the media size and type lists built in GetDeviceAccountSettings hold this many entries,
        /// padded with "Unknown".
        /// </summary>
        private const int MediaTypeNum = 5;
		/// <summary>
		/// Pause in milliseconds between polls in GetAccountList while the device answers
		/// STATUSINPROGAGATE.
		/// </summary>
		protected const int waitForAWhileConst = 1000;
		/// <summary>
		/// Lower bound in milliseconds for the account service's SOAP timeout; the constructor
		/// raises any smaller configured value to it.
		/// </summary>
		protected const int minTimeOut = 30000;
		/// <summary>
		/// Batch size: bulk add, edit and remove send at most this many accounts per SOAP call and
		/// fire one result event per batch, and GetAccountList asks the enumeration for pages of
		/// this size.
		/// </summary>
		private const int operationStep = 20;
        #endregion


        #region private member variables...
        /// <summary>
        /// Account-management SOAP stub, created by StartService; it carries the session token that
        /// Login sets and Logout clears.
        /// </summary>
        private AccountManagementService service;
        /// <summary>
        /// Device-settings SOAP stub used for the job accounting (management type) setting; it
        /// stays null if its construction fails, and every use of it here sits in a try block that
        /// only logs.
        /// </summary>
        private DeviceSettings.DeviceSettingService deviceSettService;
		/// <summary>
		/// Last page of entries received in GetAccountList; AddAccount, AddAccounts, GetAccountList
		/// and GetCounters reset it to null.
		/// </summary>
		private ACCOUNT_INFORMATION_ENTRY[] accountListCache;
		/// <summary>
		/// Connection parameters, kept to create SNMP account controllers for the same device.
		/// </summary>
		private readonly AdaptorParams Params;
		/// <summary>
		/// Model capabilities such as IsMFP, MaxAccount, MediaCounters and Caption, which decide
		/// which fields are sent to the device and how they are read back.
		/// </summary>
		private readonly ModelHandling.AccountModel accountModel;
        /// <summary>
        /// SOAP endpoint URI and timeout used when StartService builds both service stubs.
        /// </summary>
        private readonly SoapParams soapParams;
        /// <summary>
        /// Passed together with Params and DeviceID to every SNMP account controller this class
        /// creates.
        /// </summary>
        private readonly string ModelName;
		/// <summary>
		/// Identifies this device in cancel events, where handlers compare the event's device_id
		/// against it, and in every AccountsControllerResult fired.
		/// </summary>
		private readonly string DeviceID;
		/// <summary>
		/// Performs the actual login and logout; Login and Logout depend on it being set before
		/// StartService runs.
		/// </summary>
		private ILoginController loginController;
#endregion

		#region static method
		/// <summary>
		/// Creates a BRAVALIAAccountController.
		/// </summary>
		/// <returns></returns>
		private BRAVALIAAccountController(AdaptorParams adaptorParams, string modelName, string deviceID) : base(adaptorParams, modelName)
		{
			// The parameters are stored first because StartService, called below, reads soapParams
			// and logs in through loginController.
			this.Params = adaptorParams;
			this.soapParams = adaptorParams.AdaptorSoapParams;
            this.ModelName = modelName;
            this.DeviceID = deviceID;
			this.loginController = Fenvevo.Device.Controllers.LoginController.LoginController.GetLoginController(adaptorParams, modelName, string.Empty);
			this.accountModel = GetModelInfo();

			Log.Debug("Constructor of BRAVALIAAccountController called.");

			//Start of Class AccountManagementService.
			this.StartService();

			//SOAP timeout setting.
			this.service.Timeout = this.soapParams.SoapTimeout;
			// StartService has already applied SoapTimeout; here the account service is made to
			// wait at least 30000 ms. Example: a configured 10000 becomes 30000, while 60000 is
			// kept. The device-settings service keeps the unclamped value.
			if( this.service.Timeout < minTimeOut)
			{
				this.service.Timeout = minTimeOut;	// 30s.
			}
			Log.Debug("Constructor of BRAVALIAAccountController finished.");
		}

		/// <summary>
		/// The constructor is private, so controllers are built only through this method.
		/// Construction logs in and out once, so a failed login throws from this call as
		/// AccountAuthenticationException.
		/// </summary>
		internal static BRAVALIAAccountController GetController(AdaptorParams adaptorParams, string modelName, string deviceID)
		{
			return new BRAVALIAAccountController(adaptorParams, modelName, deviceID);
		}
		#endregion

        #region Device account private method
        /// <summary>
        /// Gets a list of account information on the machine.
        /// <code>
        /// Example of use
        /// AccountControllerFactory factory;
        /// AccountController controller;
        /// AccountsDeviceValue dValue;
        ///
        /// factory = new AccountControllerFactory(Device);
        /// controller = factory.GetAccountController();
        /// if(true == controller.UnlockSecurity())
        /// {
        ///	dValue = Controller.GetDeviceAccountSettings();
        ///	controller.LockSecurity();
        /// }
        /// </code>
        /// </summary>
        /// <returns>List of device account</returns>
        /// <exception cref="BRAVALIAAccountController.Exceptions.AccountOption">
        /// exc_unexpected
        /// exc_timeout
        /// </exception>
        public override AccountsDeviceValue GetDeviceAccountSettings()
		{
			// Builds the result in three stages: SNMP facts via SnmpSetting, the account
			// configuration from the account service, and the job accounting mode from the
			// device-settings service. SNMP failures and a thrown device-settings call fall back
			// to defaults, while a non-NORMAL result from either SOAP service fails the whole call
			// with exc_unexpected.
			Log.Debug("BRAVALIAAccountController.GetDeviceAccountSettings: GetDeviceAccountSettings called.");

			AccountsDeviceValue adValue = new AccountsDeviceValue();

			// Inside this block any exception other than AccountControllerException is turned into
			// exc_timeout by the catch at the end.
			try
			{
				// Separate function
				adValue = SnmpSetting(adValue);

				Log.Debug("BRAVALIAAccountController.GetDeviceAccountSettings: Get getResponse.");
                // The account configuration is requested first and its result is checked only
                // after the device-settings attempt, so both responses are at hand for the mapping
                // below.
                var request = new get_account_configurationRequest();
                var getResponse = this.service.get_account_configuration(request);
                // Left null when the device-settings call fails; that later selects the On_Device
                // default for ManagementType.
                DeviceSettings.get_system_settingRequest request1 = null;
                DeviceSettings.get_system_settingResponse getResponse1 = null;
                try
                {
                    Log.Debug("BRAVALIAAccountController.GetDeviceAccountSettings: Get System Settings Response by DeviceSettingService.");
                    request1 = new DeviceSettings.get_system_settingRequest();
                    getResponse1 = deviceSettService.get_system_setting(request1);
                }
                catch (Exception)
                {
                    // A failure here is only logged, so devices without the device-settings
                    // service still return their account settings.
                    Log.Debug("BRAVALIAAccountController.GetDeviceAccountSettings: DeviceSettingService was not Get System Settings Response.");
                }

                // A non-NORMAL account result fails the whole call with exc_unexpected before
                // anything is mapped.
                if (getResponse.result != RESULT_CODE_TYPE.NORMAL)
				{
					Log.ErrorFormat("BRAVALIAAccountController.GetDeviceAccountSettings: get_account_configResponse.result == {0}", getResponse.result.ToString());
					throw new AccountOperatorException("exc_unexpected");
				}

				Log.Debug("BRAVALIAAccountController.GetDeviceAccountSettings: get_account_configResponse.account_management.account_mode");
				// MFP models report the mode in AccountModeMain as ON or OFF, other models in
				// AccountMode where ON means Print; EditDeviceAccountSettings maps both back the
				// same way.
				if(accountMdoel.IsMFP)
				{
					switch(getResponse.account_management.account_mode )
					{
						case ON_OFF_TYPE.ON:
							adValue.AccountModeMain = accountModesMain.ON;
							break;
						case ON_OFF_TYPE.OFF:
							adValue.AccountModeMain = accountModesMain.OFF;
							break;
						default:
							adValue.AccountModeMain = accountModesMain.Unknown;
							break;
					}
				}
				else
				{
					switch(getResponse.account_management.account_mode)
					{
						case ON_OFF_TYPE.ON:
							adValue.AccountMode = accountModes.Print;
							break;
						case ON_OFF_TYPE.OFF:
							adValue.AccountMode = accountModes.OFF;
							break;
						default:
							adValue.AccountMode = accountModes.Unknown;
							break;
					}
				}

				Log.Debug("BRAVALIAAccountController.GetDeviceAccountSettings: get_account_configResponse.account_management.print_counter_mode");
				// print_counter_mode is optional in the response; when its Specified flag is false
				// the pattern is Unknown rather than the enum's default value.
				if( getResponse.account_management.print_counter_modeSpecified )
				{
					switch(getResponse.account_management.print_counter_mode)
					{
						case PRINT_COUNTER_MODE_TYPE.TOTAL:
							adValue.BalancePattern = balancePatterns.Total;
							break;
						case PRINT_COUNTER_MODE_TYPE.SPLIT:
							adValue.BalancePattern = balancePatterns.Spilit;
							break;
						default:
							adValue.BalancePattern = balancePatterns.Unknown;
							break;
					}
				}
				else
				{
					adValue.BalancePattern = balancePatterns.Unknown;
				}

				// Media lists are set only when the device returns media counter settings;
				// otherwise MediaSize and MediaType are left as AccountsDeviceValue created them.
				if(getResponse.account_management.media_counter_setting != null)
				{
					// Pre-fills five "Unknown" slots so the list length is fixed, and response
					// entries then overwrite slots in order. Example: two entries returned give
					// [size1, size2, "Unknown", "Unknown", "Unknown"].
					List<string> paperSizeBalance = new List<string>(MediaTypeNum);
					for(int i=0; i<MediaTypeNum; i++)
					{
						paperSizeBalance.Add("Unknown");
					}
					
					for(int n=0 ; n<getResponse.account_management.media_counter_setting.Length; n++)
					{
						// ToString("G") yields the enum member name, the same text
						// EditDeviceAccountSettings later passes to Enum.Parse to rebuild the
						// value.
						paperSizeBalance[n] = getResponse.account_management.media_counter_setting[n].paper_size.ToString("G"); 
					}

                    adValue.MediaSize = paperSizeBalance;

                    // Paper types use the same slot layout as sizes, so index n of both lists
                    // describes the same media counter.
                    List<string> paperTypeBalance = new List<string>(MediaTypeNum);
					for(int i=0; i<MediaTypeNum; i++)
					{
						paperTypeBalance.Add("Unknown");
					}
					
					for(int n=0 ; n<getResponse.account_management.media_counter_setting.Length; n++)
					{
						paperTypeBalance[n] = getResponse.account_management.media_counter_setting[n].paper_type.ToString("G"); 
                    }

                    adValue.MediaType = paperTypeBalance;
				}

				// The error report value is not read from the device; it is always set to this
				// fixed value.
				adValue.ErrorReport = errorReports.Illegal_OFF_Exceed_OFF;

				// The three known device cancel types map onto errorCancels; any other value
				// becomes Unknown.
				switch(getResponse.account_management.limit_sheet_over_cancel)
				{
					case LIMIT_SHEET_OVER_CANCEL_TYPE.ON_PRINT_LIMIT:
						adValue.ErrorCancel = errorCancels.Illegal_ON_Exceeded_Subsequently;
						break;
					case LIMIT_SHEET_OVER_CANCEL_TYPE.ON_JOB_CANCEL:
						adValue.ErrorCancel = errorCancels.Illegal_ON_Exceeded_Immediately;
						break;
					case LIMIT_SHEET_OVER_CANCEL_TYPE.OFF_MFP_ALERT:
						adValue.ErrorCancel = errorCancels.Illegal_ON_Exceeded_OFF_MFPAlert;
						break;
					default:
						adValue.ErrorCancel = errorCancels.Unknown;
						break;
				}

				switch(getResponse.account_management.unknown_code_print_permission)
				{
					case ON_OFF_TYPE.ON:
						adValue.PrintPermittion = printPermittions.Permit;
						break;
					case ON_OFF_TYPE.OFF:
						adValue.PrintPermittion = printPermittions.Prohibit;
						break;
					default:
						adValue.PrintPermittion = printPermittions.Unknown;
						break;
				}
                Log.Debug("BRAVALIAAccountController.GetDeviceAccountSettings: GetDeviceAccountSettings finished.");

                //Separate function
                if (request1 != null && getResponse1 != null)
                {
                    // Reached only when the device-settings call returned; a non-NORMAL result
                    // then fails the whole call with exc_unexpected, unlike a thrown call, which
                    // only falls back to On_Device.
                    if (getResponse1.result != DeviceSettings.RESULT_CODE_TYPE.NORMAL)
                    {
                        Log.ErrorFormat("BRAVALIAAccountController.GetDeviceAccountSettings: get_system_settResponse.result == {0}", getResponse1.result.ToString());
                        throw new AccountOperatorException("exc_unexpected");
                    }

                    // Any exception while reading the nested information or
                    // job_accounting_setting, such as a missing element, falls back to On_Device.
                    try
                    {
                        switch (getResponse1.information.job_accounting_setting.mode)
                        {
                            case DeviceSettings.JOB_ACCOUNTING_MODE_TYPE.ON_DEVICE:
                                adValue.ManagementType = ManagementTypes.On_Device;
                                break;
                            case DeviceSettings.JOB_ACCOUNTING_MODE_TYPE.ON_JOB_ACCOUNTING_SERVER:
                                adValue.ManagementType = ManagementTypes.Job_Accounting_Server;
                                break;
                            // Unrecognized modes are treated as On_Device, the same default used
                            // when the setting is missing.
                            default:
                                adValue.ManagementType = ManagementTypes.On_Device;
                                break;
                        }
                    }
                    catch
                    {
                        adValue.ManagementType = ManagementTypes.On_Device;
                        Log.Error("BRAVALIAAccountController.GetDeviceAccountSettings: Device doesn't return management type.");
                    }
                }
                else
                {
                    // Without a device-settings response the management type defaults to
                    // On_Device, so the returned value always carries one.
                    adValue.ManagementType = ManagementTypes.On_Device;
                    Log.Error("BRAVALIAAccountController.GetDeviceAccountSettings: get_system_settResponse was not created");
                }
            }
			catch(Exception e)
			{
                Log.ErrorFormat("BRAVALIAAccountController.GetDeviceAccountSettings.Exceprion.Message: {0}", e.Message);
                Log.ErrorFormat("BRAVALIAAccountController.GetDeviceAccountSettings.Exceprion.StackTrace: {0}", e.StackTrace);
                // AccountControllerException passes through unchanged; every other exception, such
                // as a SOAP transport error, is reported as exc_timeout.
                if ((e is Exceptions.AccountControllerException))
                {
                    throw e;
                }
                else
                {
                    throw new AccountOperatorException("exc_timeout");
                }
            } //try

			return adValue;
		}

		/// <summary>
		/// Changes administrator code.
		/// <code>
		/// Example of use
		/// AccountControllerFactory factory;
		/// AccountController controller;
		/// AccountsDeviceValue dValue;
		/// 
		/// factory = new AccountControllerFactory(Device);
		/// controller = factory.GetAccountController();
		/// if(true == controller.UnlockSecurity())
		/// {
		///		controller.ChangeAdministratorCode(0000000, 1111111);
		///		controller.LockSecurity();
		/// }
		/// </code>
		/// </summary>
		/// <param name="oldAdminCode">Old administrator code</param>
		/// <param name="newAdimnCode">New administrator code</param>
		/// <returns></returns>
		/// <exception cref="BRAVALIAAccountController.Exceptions.AccountOption">
		/// exc_NotSupportFunction
		/// </exception>
		public override void ChangeAdministratorCode(string oldAdminCode, string newAdimnCode)
		{
			// This controller does not support changing the administrator code: every call throws
			// exc_NotSupportFunction.
			throw new AccountOperatorException("exc_NotSupportFunction");
		}

		/// <summary>
		/// Changes setting of device account.
		/// <code>
		/// Example of use
		/// AccountControllerFactory factory;
		/// AccountController controller;
		/// AccountsDeviceValue dValue;
		/// 
		/// factory = new AccountControllerFactory(Device);
		/// controller = factory.GetAccountController();
		/// if(true == controller.UnlockSecurity())
		/// {
		///		controller.ChangeDeviceAccountSettings(dValue);
		///		controller.LockSecurity();
		/// }
		/// </code>
		/// </summary>
		/// <param name="value">Device account</param>
		/// <returns></returns>
		/// <exception cref="BRAVALIAAccountController.Exceptions.AccountOption">
		/// exc_unexpected
		/// exc_timeout
		/// </exception>
		public override void EditDeviceAccountSettings(AccountsDeviceValue value)
		{
			// Builds two requests from the value: an account configuration for the account service
			// and a system setting for the device-settings service. Only fields with known values
			// are marked Specified, so XML serialization leaves Unknown values out of the request.
			// The account request must succeed; the system setting request is best-effort.
			Log.Debug("BRAVALIAAccountController.EditDeviceAccountSettings: EditDeviceAccountSettings called.");

			try
			{
                set_account_configurationRequest setRequest;
                setRequest = new set_account_configurationRequest();
                // The nested entries are created up front because the switches below write into
                // them without checking for null.
                setRequest.account_management = new ACCOUNT_MANAGEMENT_ENTRY();
                DeviceSettings.set_system_settingRequest setRequest1 = new DeviceSettings.set_system_settingRequest();
                setRequest1.information = new DeviceSettings.SYSTEM_SETTING_ENTRY();

				// Mirrors GetDeviceAccountSettings: MFP models use AccountModeMain, others
				// AccountMode with Print meaning ON; Unknown leaves account_modeSpecified false.
				if(accountModel.IsMFP)
				{
					switch(value.AccountModeMain)
					{
						case accountModesMain.ON:
							setRequest.account_management.account_mode = ON_OFF_TYPE.ON;
							setRequest.account_management.account_modeSpecified = true;
							break;
						case accountModesMain.OFF:
							setRequest.account_management.account_mode = ON_OFF_TYPE.OFF;
							setRequest.account_management.account_modeSpecified = true;
							break;
						default:
							break;
					}
				}
				else
				{
					switch(value.AccountMode)
					{
						case accountModes.Print:
							setRequest.account_management.account_mode = ON_OFF_TYPE.ON;
							setRequest.account_management.account_modeSpecified = true;
							break;
						case accountModes.OFF:
							setRequest.account_management.account_mode = ON_OFF_TYPE.OFF;
							setRequest.account_management.account_modeSpecified = true;
							break;
						default:
							break;
					}
				}

				// Print counter mode is sent only for MFP models; for non-MFP models this field is
				// never set.
				switch(value.BalancePattern)
				{
					case balancePatterns.Spilit:
						if(accountModel.IsMFP)
						{
							setRequest.account_management.print_counter_mode = PRINT_COUNTER_MODE_TYPE.SPLIT;
							setRequest.account_management.print_counter_modeSpecified = true;
						}
						break;
					case balancePatterns.Total:
						if(accountModel.IsMFP)
						{
							setRequest.account_management.print_counter_mode = PRINT_COUNTER_MODE_TYPE.TOTAL;
							setRequest.account_management.print_counter_modeSpecified = true;
						}
						break;
					default:
						break;
				}
				// OFF_MFP_ALERT is sent only for MFP models, while the two ON cancel modes are
				// sent for any model.
				switch(value.ErrorCancel)
				{
					case errorCancels.Illegal_ON_Exceeded_OFF_MFPAlert:
						if(accountModel.IsMFP)
						{
							setRequest.account_management.limit_sheet_over_cancel = LIMIT_SHEET_OVER_CANCEL_TYPE.OFF_MFP_ALERT;
							setRequest.account_management.limit_sheet_over_cancelSpecified = true;
						}
						break;
					case errorCancels.Illegal_ON_Exceeded_Immediately:
						setRequest.account_management.limit_sheet_over_cancel = LIMIT_SHEET_OVER_CANCEL_TYPE.ON_JOB_CANCEL;
						setRequest.account_management.limit_sheet_over_cancelSpecified = true;
						break;
					case errorCancels.Illegal_ON_Exceeded_Subsequently:
						setRequest.account_management.limit_sheet_over_cancel = LIMIT_SHEET_OVER_CANCEL_TYPE.ON_PRINT_LIMIT;
						setRequest.account_management.limit_sheet_over_cancelSpecified = true;
						break;
					default:
						break;
				}

				switch(value.PrintPermittion)
				{
					case printPermittions.Permit:
						setRequest.account_management.unknown_code_print_permission = ON_OFF_TYPE.ON;
						setRequest.account_management.unknown_code_print_permissionSpecified = true;
						break;
					case printPermittions.Prohibit:
						setRequest.account_management.unknown_code_print_permission = ON_OFF_TYPE.OFF;
						setRequest.account_management.unknown_code_print_permissionSpecified = true;
						break;
					default:
						break;
				}

                //Separate function
                try
                {
                    // A job_accounting_setting entry is created only for the two known types; for
                    // anything else setRequest1 is still sent later, without a job accounting
                    // entry.
                    switch (value.ManagementType)
                    {
                        case ManagementTypes.On_Device:
                            setRequest1.information.job_accounting_setting = new DeviceSettings.JOB_ACCOUNTING_SETTING_ENTRY();
                            setRequest1.information.job_accounting_setting.mode = DeviceSettings.JOB_ACCOUNTING_MODE_TYPE.ON_DEVICE;
                            setRequest1.information.job_accounting_setting.modeSpecified = true;
                            break;
                        case ManagementTypes.Job_Accounting_Server:
                            setRequest1.information.job_accounting_setting = new DeviceSettings.JOB_ACCOUNTING_SETTING_ENTRY();
                            setRequest1.information.job_accounting_setting.mode = DeviceSettings.JOB_ACCOUNTING_MODE_TYPE.ON_JOB_ACCOUNTING_SERVER;
                            setRequest1.information.job_accounting_setting.modeSpecified = true;
                            break;
                    }
                }
                catch (Exception)
                {
                    Log.Debug("BRAVALIAAccountController.EditDeviceAccountSettings: Management mode was not be determined and set value.");
                }

                // Slot index shared by the media size and media type loops below; each loop starts
                // it at 0.
                int count = 0;

                // Reads the current configuration so that slots whose requested size is Unknown or
                // unsupported keep the size the device already has.
                var req = new get_account_configurationRequest();

                var res = service.get_account_configuration(req);
                if(res.result != RESULT_CODE_TYPE.NORMAL)
                {
                    Log.ErrorFormat("BRAVALIAAccountController.GetDeviceAccountSettings: get_account_configResponse.result == {0}", res.result.ToString());
                    throw new AccountOperatorException("exc_unexpected");
                }

                // Media sizes are sent only when the caller supplied a list and the model lists
                // supported sizes; otherwise media_counter_setting stays null.
                if (value.MediaSize != null && accountMdoel.Media_Size != null && accountMdoel.Media_Size.Count != 0)
                {
                    // The array always has MediaTypeNum slots, but only the first MediaCounters
                    // are filled and the rest stay null. Example: MediaCounters 3 fills slots 0 to
                    // 2 and ends the loop before slot 3.
                    setRequest.account_management.media_counter_setting = new ACCOUNT_MEDIA_COUNTER_SETTING_ENTRY[MediaTypeNum];
                    foreach (string media_size in value.MediaSize)
                    {
                        if (count > accountModel.MediaCounters - 1)
                        {
                            break;
                        }

                        setRequest.account_management.media_counter_setting[count] = new ACCOUNT_MEDIA_COUNTER_SETTING_ENTRY();
                        // A size is taken from the caller only when it names a size the model
                        // supports. "Unknown" or unsupported names fall back to the device's
                        // current size at the same slot, or to the enum default when the device
                        // returned no media settings.
                        if (media_size != "Unknown" && accountMdoel.Media_Size.Contains(media_size))
                        {
                            // Parses the name produced by ToString("G") in
                            // GetDeviceAccountSettings back into the enum, taking the target type
                            // from the field itself.
                            setRequest.account_management.media_counter_setting[count].paper_size = (ACCOUNT_PAPER_SIZE_TYPE)Enum.Parse(setRequest.account_management.media_counter_setting[count].paper_size.GetType(), media_size.ToString());
                        }
                        else if (res.account_management.media_counter_setting != null)
                        {
                            setRequest.account_management.media_counter_setting[count].paper_size = res.account_management.media_counter_setting[count].paper_size;
                        }

                        // Slot position decides the counter kind: slot 0 is PRINT_MEDIA1, and so
                        // on up to slot 4 as PRINT_MEDIA5.
                        switch (count)
                        {
                            case 0:
                                setRequest.account_management.media_counter_setting[count].kind = COUNTER_KIND_TYPE.PRINT_MEDIA1;
                                break;
                            case 1:
                                setRequest.account_management.media_counter_setting[count].kind = COUNTER_KIND_TYPE.PRINT_MEDIA2;
                                break;
                            case 2:
                                setRequest.account_management.media_counter_setting[count].kind = COUNTER_KIND_TYPE.PRINT_MEDIA3;
                                break;
                            case 3:
                                setRequest.account_management.media_counter_setting[count].kind = COUNTER_KIND_TYPE.PRINT_MEDIA4;
                                break;
                            case 4:
                                setRequest.account_management.media_counter_setting[count].kind = COUNTER_KIND_TYPE.PRINT_MEDIA5;
                                break;
                        }
                        count++;
                    }
                }

                count = 0;
                // Media types are written into the entries created by the size loop above, so that
                // loop must run first and fill the same slots.
                if (value.MediaType != null && accountMdoel.Media_Type != null && accountMdoel.Media_Type.Count != 0)
                {
                    // The Japan metric setting is read over SNMP on each call because it decides
                    // whether "ROUGH" may be sent.
                    SNMPAccountController sNMPAccount = SNMPAccountController.GetController(Params, ModelName, DeviceID);
                    bool isJapanMetric = sNMPAccount.GetJapanMetric();

                    foreach (string media_type in value.MediaType)
                    {
                        if (count > accountModel.MediaCounters - 1)
                        {
                            break;
                        }

                        if (media_type != "Unknown" && accountMdoel.Media_Type.Contains(media_type))
                        {
                            // On Japan metric devices a "ROUGH" type is skipped, leaving
                            // paper_typeSpecified false so no type is sent for that slot.
                            if (!(isJapanMetric && media_type == "ROUGH"))
                            {
                                setRequest.account_management.media_counter_setting[count].paper_type = (ACCOUNT_MEDIA_TYPE)Enum.Parse(setRequest.account_management.media_counter_setting[count].paper_type.GetType(), media_type.ToString());
                                setRequest.account_management.media_counter_setting[count].paper_typeSpecified = true;
                                // The kind is set again by slot position, giving the same value
                                // the size loop assigned.
                                switch (count)
                                {
                                    case 0:
                                        setRequest.account_management.media_counter_setting[count].kind = COUNTER_KIND_TYPE.PRINT_MEDIA1;
                                        break;
                                    case 1:
                                        setRequest.account_management.media_counter_setting[count].kind = COUNTER_KIND_TYPE.PRINT_MEDIA2;
                                        break;
                                    case 2:
                                        setRequest.account_management.media_counter_setting[count].kind = COUNTER_KIND_TYPE.PRINT_MEDIA3;
                                        break;
                                    case 3:
                                        setRequest.account_management.media_counter_setting[count].kind = COUNTER_KIND_TYPE.PRINT_MEDIA4;
                                        break;
                                    case 4:
                                        setRequest.account_management.media_counter_setting[count].kind = COUNTER_KIND_TYPE.PRINT_MEDIA5;
                                        break;
                                }
                            }
                        }
                        count++;
                    }
                }

                // An empty array is sent for limit_sheet_default_setting rather than leaving the
                // field null.
                setRequest.account_management.limit_sheet_default_setting = new LIMIT_SHEET_DEFAULT_SETTING_ENTRY[0];

                // The account configuration is written before the system setting; a failure here
                // throws before the system setting is attempted.
                var setResponse = this.service.set_account_configuration(setRequest);
                if (setResponse.result != RESULT_CODE_TYPE.NORMAL)
                {
                    Log.ErrorFormat("BRAVALIAAccountController.EditDeviceAccountSettings: set_account_configRespnse.result == {0}", setResponse.result.ToString());
                    throw new AccountOperatorException("exc_unexpected");
                }
                
                //Separate function
                try
                {
                    // The system setting is best-effort. Both a thrown call and a non-NORMAL
                    // result are caught below and only logged, so the method still succeeds once
                    // the account configuration has been applied.
                    Log.Debug("BRAVALIAAccountController.EditDeviceAccountSettings: Set System Settings Response by DeviceSettingService.");
                    DeviceSettings.set_system_settingResponse setResponse1 = deviceSettService.set_system_setting(setRequest1);
                    if (setResponse1.result != DeviceSettings.RESULT_CODE_TYPE.NORMAL)
                    {
                        Log.ErrorFormat("BRAVALIAAccountController.EditDeviceAccountSettings: set_system_settResponse.result == {0}", setResponse1.result.ToString());
                        throw new AccountOperatorException("exc_unexpected");
                    }
                }
                catch (Exception)
                {
                    Log.Debug("BRAVALIAAccountController.EditDeviceAccountSettings: DeviceSettingService was not Set System Settings.");
                }
            }
            catch(Exception e)
			{
                Log.ErrorFormat("BRAVALIAAccountController.EditDeviceAccountSettings.Exceprion.Message: {0}", e.Message);
                Log.ErrorFormat("BRAVALIAAccountController.EditDeviceAccountSettings.Exceprion.StackTrace: {0}", e.StackTrace);
                if ((e is Exceptions.AccountControllerException))
                {
                    throw e;
                }
                else
                {
                    throw new AccountOperatorException("exc_timeout");
                }
            }
		}
		#endregion

		#region AccountController Methods
		/// <summary>
		/// Changes settings of the user specified account.
		/// <code>
		/// Example of use
		/// AccountControllerFactory factory;
		/// AccountController controller;
		/// AccountsValue aValue;
		/// 
		/// factory = new AccountControllerFactory(Device);
		/// controller = factory.GetAccountController();
		/// if(true == controller.UnlockSecurity())
		/// {
		///		controller.EditAccount(aValue);
		///		controller.LockSecurity();
		/// }
		/// </code>
		/// </summary>
		/// <param name="account">Account information that changs</param>
		/// <returns></returns>
		/// <exception cref="BRAVALIAAccountController.Exceptions.AccountOption">
		/// exc_unexpected
		/// exc_nosuch_account
		/// exc_timeout
		/// </exception>
		public override void EditAccount(AccountsValue account)
		{
			// Wraps the single account in a one-element array and delegates to EditAccounts, so
			// the batching, cancel and result-event rules apply with one batch of one.
			Log.Debug("BRAVALIAAccountController.EditAccount: EditAccount called.");

			try
			{
				AccountsValue[] accounts = new AccountsValue[1];
				accounts[0] = account;
				EditAccounts(accounts);
			}
			catch(Exception e)
			{
                Log.ErrorFormat("BRAVALIAAccountController.EditAccount.Exceprion.Message: {0}", e.Message);
                Log.ErrorFormat("BRAVALIAAccountController.EditAccount.Exceprion.StackTrace: {0}", e.StackTrace);
                if ((e is Exceptions.AccountControllerException))
                {
                    throw e;
                }
                else
                {
                    throw new AccountOperatorException("exc_timeout");
                }
            } //try
		}

		/// <summary>
		/// Changes settings of the user specified account.
		/// <code>
		/// Example of use
		/// AccountControllerFactory factory;
		/// AccountController controller;
		/// AccountsValue aValue;
		/// 
		/// factory = new AccountControllerFactory(Device);
		/// controller = factory.GetAccountController();
		/// if(true == controller.UnlockSecurity())
		/// {
		///		controller.EditAccounts(aValue);
		///		controller.LockSecurity();
		/// }
		/// </code>
		/// </summary>
		/// <param name="accounts">List of account information that changs</param>
		/// <returns></returns>
		/// <exception cref="BRAVALIAAccountController.Exceptions.AccountOption">
		/// exc_unexpected
		/// exc_nosuch_account
		/// exc_timeout
		/// </exception>
		public override void EditAccounts(AccountsValue[] accounts)
		{
			// Accounts are walked from last to first and sent in batches of operationStep.
			// Example: 45 accounts give batches of indexes 44 to 25, 24 to 5 and 4 to 0, with
			// sizes 20, 20 and 5. Each successful batch fires one ACCOUNT_CONTROLLER_RESULT event
			// whose Count is the batch size.
			Log.Debug("BRAVALIAAccountController.EditAccount: EditAccount called.");

            // Set by the cancel handler and checked before each account is queued, so a cancel
            // stops before the next batch but leaves batches already sent applied.
            bool isCancled = false;
            IEventManager eventManager = EventManagerFactory.GetEventManager();
            GlobalEventHandler cancleEventHandler;

            // Reacts only to cancel events whose device_id equals this controller's DeviceID, so
            // cancelling another device does not stop this operation.
            cancleEventHandler = delegate(object sender, GlobalEventArgs gea)
                {
                    if (gea["device_id"].Equals(this.DeviceID))
                    {
                        isCancled = true;
                    }
                };
            // Registered before the try so the finally block can always remove it, including on
            // the early return after a cancel.
            eventManager.AddHandler("ACCOUNT_CONTROLLER_CANCLE_EVENT", cancleEventHandler);

            try
			{
                // An empty array sends nothing and fires no event.
                if (accounts.Length > 0)
                {
                    List<AccountsValue> accountsList = new List<AccountsValue>();

                    for (int countAcc = accounts.Length; countAcc > 0; countAcc--)
                    {
                        if (isCancled)
                        {
                            return;
                        }

                        accountsList.Add(accounts[countAcc - 1]);

                        // Sends when the batch is full or when accounts[0], the last one in walk
                        // order, has been added, so a partial final batch is still sent.
                        if (accountsList.Count == operationStep || countAcc == 1)
                        {
                            ACCOUNT_INFORMATION_ENTRY[] setData = new ACCOUNT_INFORMATION_ENTRY[accountsList.Count];
                            // With addNew false, CreateSetData may read an account's current
                            // limits from the device when the caller gives no usable limits.
                            setData = CreateSetData(accountsList.ToArray(), setData, false);
                            update_account_informationResponse setResponse = this.service.update_account_information(setData);

                            if (setResponse.result != RESULT_CODE_TYPE.NORMAL)
                            {
                                // NOSUCH_ACCOUNT gets its own code; any other non-NORMAL result is
                                // exc_unexpected. Batches sent before the failure stay applied.
                                switch (setResponse.result)
                                {
                                    case RESULT_CODE_TYPE.NOSUCH_ACCOUNT:
                                        Log.ErrorFormat("BRAVALIAAccountController.EditAccount: update_accountResponse.result == {0}", setResponse.result.ToString());
                                        throw new AccountOperatorException("exc_nosuch_account");
                                    default:
                                        Log.ErrorFormat("BRAVALIAAccountController.EditAccount: update_accountResponse.result == {0}", setResponse.result.ToString());
                                        throw new AccountOperatorException("exc_unexpected");
                                }
                            }

                            // One result per batch with Count equal to the number of accounts just
                            // sent, so listeners can track progress.
                            AccountsControllerResult accountCountrollerResult = new AccountsControllerResult();

                            accountCountrollerResult.DeviceID = this.DeviceID;
                            accountCountrollerResult.Result = true;
                            accountCountrollerResult.Count = accountsList.Count;
                            if (!isCancled)
                            {
                                GlobalEventArgs gealog = new GlobalEventArgs("ACCOUNT_CONTROLLER_RESULT");
                                gealog.GetProperties().Add("ACCOUNT_CONTROLLER_RESULT", accountCountrollerResult);
                                EventManagerFactory.GetEventManager().FireEvent("ACCOUNT_CONTROLLER_RESULT", this, gealog);
                            }

                            // Cleared so the next batch starts empty.
                            accountsList.Clear();
                        }
                    }

                    Log.Debug("BRAVALIAAccountController.EditAccount: AddAccount finished.");
                }
            }
            catch (Exception e)
			{
                Log.ErrorFormat("BRAVALIAAccountController.EditAccount.Exceprion.Message: {0}", e.Message);
                Log.ErrorFormat("BRAVALIAAccountController.EditAccount.Exceprion.StackTrace: {0}", e.StackTrace);
                if ((e is Exceptions.AccountControllerException))
                {
                    throw e;
                }
                else
                {
                    throw new AccountOperatorException("exc_timeout");
                }
            } //try
			finally
			{
                // Always unregistered here, so handlers do not pile up on the shared event manager
                // across calls.
                eventManager.RemoveHandler("ACCOUNT_CONTROLLER_CANCLE_EVENT", cancleEventHandler);
            }
        }

		/// <summary>
		/// Removes user specified account.
		/// <code>
		/// Example of use
		/// AccountControllerFactory factory;
		/// AccountController controller;
		/// AccountsValue aValue;
		/// 
		/// factory = new AccountControllerFactory(Device);
		/// controller = factory.GetAccountController();
		/// if(true == controller.UnlockSecurity())
		/// {
		///		controller.RemoveAccount(aValue);
		///		controller.LockSecurity();
		/// }
		/// </code>
		/// </summary>
		/// <param name="account">Account information that remove</param>
		/// <returns></returns>
		/// <exception cref="BRAVALIAAccountController.Exceptions.AccountOption">
		/// exc_unexpected
		/// exc_nosuch_account
		/// exc_timeout
		/// </exception>
		public override void RemoveAccount(AccountsValue account)
		{
			// The value "Other" is sent to the device as "OTHER", as in ResetAccountCounter and
			// GetAccountInformation.
			Log.Debug("BRAVALIAAccountController.RemoveAccount: RemoveAccount called.");

			string[] deleteData = new string[1];
			deleteData[0] = account.AccountID;
			if(deleteData[0] == "Other")
			{
				deleteData[0] = "OTHER";
			}

			try
			{
				Log.Debug("BRAVALIAAccountController.RemoveAccount: Get getResponse.");
                // Deletes by code in a single call; NOSUCH_ACCOUNT maps to exc_nosuch_account, and
                // other non-NORMAL results map to exc_unexpected.
                var deleteResponse = service.delete_account_information(deleteData);

                if (deleteResponse.result != RESULT_CODE_TYPE.NORMAL)
				{
					switch(deleteResponse.result)
					{
						case RESULT_CODE_TYPE.NOSUCH_ACCOUNT:
                            Log.ErrorFormat("BRAVALIAAccountController.EditAccount: update_accountResponse.result == {0}", deleteResponse.result.ToString());
                            throw new AccountOperatorException("exc_nosuch_account");
                        default:
                            Log.ErrorFormat("BRAVALIAAccountController.EditAccount: update_accountResponse.result == {0}", deleteResponse.result.ToString());
                            throw new AccountOperatorException("exc_unexpected");
						}
				}
				Log.Debug("BRAVALIAAccountController.RemoveAccount: RemoveAccount finished.");
            }
			catch(Exception e)
			{
                Log.ErrorFormat("BRAVALIAAccountController.AddAccount.Exceprion.Message: {0}", e.Message);
                Log.ErrorFormat("BRAVALIAAccountController.AddAccount.Exceprion.StackTrace: {0}", e.StackTrace);
                if ((e is Exceptions.AccountControllerException))
                {
                    throw e;
                }
                else
                {
                    throw new AccountOperatorException("exc_timeout");
                }
            }
		}

		/// <summary>
		/// Removes user specified accounts.
		/// <code>
		/// Example of use
		/// AccountControllerFactory factory;
		/// AccountController controller;
		/// AccountsValue aValue;
		/// 
		/// factory = new AccountControllerFactory(Device);
		/// controller = factory.GetAccountController();
		/// if(true == controller.UnlockSecurity())
		/// {
		///		controller.RemoveAccounts(aValue);
		///		controller.LockSecurity();
		/// }
		/// </code>
		/// </summary>
		/// <param name="accounts">List of account information that remove</param>
		/// <returns></returns>
		/// <exception cref="BRAVALIAAccountController.Exceptions.AccountOption">
		/// exc_unexpected
		/// exc_nosuch_account
		/// exc_timeout
		/// </exception>
		public override void RemoveAccounts(AccountsValue[] accounts)
		{
			// Uses the same reverse walk and operationStep batches as EditAccounts, sending only
			// the AccountID values. Example: accounts A, B and C are sent in one call as [C, B,
			// A]. A cancel stops before the next account is queued, and earlier deletions remain.
			Log.Debug("BRAVALIAAccountController.RemoveAccounts: RemoveAccounts called.");

			List<AccountsValue> accountList = new List<AccountsValue>();

            bool isCancled = false;
            IEventManager eventManager = EventManagerFactory.GetEventManager();
            GlobalEventHandler cancleEventHandler;

            cancleEventHandler = delegate(object sender, GlobalEventArgs gea)
                {
                    if (gea["device_id"].Equals(this.DeviceID))
                    {
                        isCancled = true;
                    }
                };
            eventManager.AddHandler("ACCOUNT_CONTROLLER_CANCLE_EVENT", cancleEventHandler);

            try
			{
				Log.Debug("BRAVALIAAccountController.RemoveAccounts: Get getResponse.");

                for (int countAcc = accounts.Length; countAcc > 0; countAcc--)
                {
                    if (isCancled)
                    {
                        return;
                    }

                    accountList.Add(accounts[countAcc - 1]);

                    if (accountList.Count == operationStep || countAcc == 1)
                    {
                        // Only the codes are sent, in batch order.
                        string[] deleteData = new string[accountList.Count];
                        int count;
                        for (count = 0; count < accountList.Count; count++)
                        {
                            deleteData[count] = accountList[count].AccountID;
                        }

                        Log.Debug("BRAVALIAAccountController.RemoveAccounts: Get getResponse.");
                        var deleteResponse = service.delete_account_information(deleteData);

                        if (deleteResponse.result != RESULT_CODE_TYPE.NORMAL)
                        {
                            switch (deleteResponse.result)
                            {
                                case RESULT_CODE_TYPE.NOSUCH_ACCOUNT:
                                    Log.ErrorFormat("BRAVALIAAccountController.EditAccount: update_accountResponse.result == {0}", deleteResponse.result.ToString());
                                    throw new AccountOperatorException("exc_nosuch_account");
                                default:
                                    Log.ErrorFormat("BRAVALIAAccountController.EditAccount: update_accountResponse.result == {0}", deleteResponse.result.ToString());
                                    throw new AccountOperatorException("exc_unexpected");
                            }
                        }

                        AccountsControllerResult accountCountrollerResult = new AccountsControllerResult();

                        accountCountrollerResult.DeviceID = this.DeviceID;
                        accountCountrollerResult.Result = true;
                        accountCountrollerResult.Count = accountList.Count;
                        if (!isCancled)
                        {
                            GlobalEventArgs gealog = new GlobalEventArgs("ACCOUNT_CONTROLLER_RESULT");
                            gealog.GetProperties().Add("ACCOUNT_CONTROLLER_RESULT", accountCountrollerResult);
                            EventManagerFactory.GetEventManager().FireEvent("ACCOUNT_CONTROLLER_RESULT", this, gealog);
                        }

                        accountList.Clear();
                    }
                }

                Log.Debug("BRAVALIAAccountController.RemoveAccounts: RemoveAccount finished.");
            }
			catch(Exception e)
			{
                Log.ErrorFormat("BRAVALIAAccountController.RemoveAccounts.Exceprion.Message: {0}", e.Message);
                Log.ErrorFormat("BRAVALIAAccountController.RemoveAccounts.Exceprion.StackTrace: {0}", e.StackTrace);
                if ((e is Exceptions.AccountControllerException))
                {
                    throw e;
                }
                else
                {
                    throw new AccountOperatorException("exc_timeout");
                }
            }  //try
            finally
            {
                eventManager.RemoveHandler("ACCOUNT_CONTROLLER_CANCLE_EVENT", cancleEventHandler);
            }
			// Reached only when the loop ends without a cancel; a cancel returns from inside the
			// try and skips this line.
			Log.Debug("BRAVALIAAccountController.RemoveAccounts: RemoveAccounts finished.");
        }

		/// <summary>
		/// Registers user specified account.
		/// <code>
		/// Example of use
		/// AccountControllerFactory factory;
		/// AccountController controller;
		/// AccountsValue aValue;
		/// 
		/// factory = new AccountControllerFactory(Device);
		/// controller = factory.GetAccountController();
		/// if(true == controller.UnlockSecurity())
		/// {
		///		controller.AddAccount(aValue);
		///		controller.LockSecurity();
		/// }
		/// </code>
		/// </summary>
		/// <param name="account">Account information that add</param>
		/// <returns></returns>
		/// <exception cref="BRAVALIAAccountController.Exceptions.AccountOption">
		/// exc_unexpected
		/// exc_add_account
		/// exc_max_account
		/// exc_timeout
		/// </exception>
		public override void AddAccount(AccountsValue account)
		{ 
			// Clears the list cache and delegates to AddAccounts with one account, so the capacity
			// check and result event apply.
			Log.Debug("BRAVALIAAccountController.AddAccount: AddAccount called.");

			accountListCache = null;
        
			try
			{
				AccountsValue[] accounts = new AccountsValue[1];
				accounts[0] = account;
				AddAccounts(accounts);
			}
			catch(Exception e)
			{
                Log.ErrorFormat("BRAVALIAAccountController.AddAccount.Exceprion.Message: {0}", e.Message);
                Log.ErrorFormat("BRAVALIAAccountController.AddAccount.Exceprion.StackTrace: {0}", e.StackTrace);
                if ((e is Exceptions.AccountControllerException))
                {
                    throw e;
                }
                else
                {
                    throw new AccountOperatorException("exc_timeout");
                }
            }  //try
		}

		/// <summary>
		/// Registers user specified accounts.
		/// <code>
		/// Example of use
		/// AccountControllerFactory factory;
		/// AccountController controller;
		/// AccountsValue aValue;
		/// 
		/// factory = new AccountControllerFactory(Device);
		/// controller = factory.GetAccountController();
		/// if(true == controller.UnlockSecurity())
		/// {
		///		controller.AddAccounts(aValue);
		///		controller.LockSecurity();
		/// }
		/// </code>
		/// </summary>
		/// <param name="accounts">List of account information that add</param>
		/// <returns></returns>
		/// <exception cref="BRAVALIAAccountController.Exceptions.AccountOption">
		/// exc_unexpected
		/// exc_add_account
		/// exc_max_account
		/// exc_timeout
		/// </exception>
		public override void AddAccounts(AccountsValue[] accounts)
		{
			// Checks free capacity first, using the device's current count from SNMP and
			// MaxAccount from the model. Only as many accounts as fit are sent, taken from the
			// front of the array. If some did not fit, exc_over_account_num is thrown after the
			// others were added. Example: MaxAccount 100, 95 existing and 8 requested adds
			// accounts[0] to accounts[4], then throws.
			Log.Debug("BRAVALIAAccountController.AddAccounts: AddAccounts called.");

            bool isCancled = false;
            IEventManager eventManager = EventManagerFactory.GetEventManager();
            GlobalEventHandler cancleEventHandler;

            cancleEventHandler = delegate(object sender, GlobalEventArgs gea)
                {
                    if (gea["device_id"].Equals(this.DeviceID))
                    {
                        isCancled = true;
                    }
                };
            eventManager.AddHandler("ACCOUNT_CONTROLLER_CANCLE_EVENT", cancleEventHandler);

            accountListCache = null;
			try
			{
                Log.Debug("BRAVALIAAccountController.AddAccounts: Get getListResponse.");
                // A result of -1, as when SNMP security could not be unlocked, is reported as
                // exc_obtain_counter_base.
                int accountCnt = GetAccountCount();
                if (accountCnt == -1)
                {
                    Log.Error("BRAVALIAAccountController.AddAccounts: accountNum");
                    throw new AccountOperatorException("exc_obtain_counter_base");
                }
                
                // Free slots on the device: MaxAccount from the model minus the SNMP count.
                int restAcount = accountModel.MaxAccount - accountCnt;
                int addAcount = accounts.Length;
                bool tooMuch = false;
                // A full device adds nothing and fails at once.
                if (restAcount == 0)
                {
                    Log.Error("BRAVALIAAccountController.AddAccounts: accounts.Length");
                    throw new AccountOperatorException("exc_over_account_num");
                }

                if (restAcount < addAcount)
                {
                    addAcount = restAcount;
                    tooMuch = true;
                }

                // Copies the accounts that fit; a cancel during the copy returns before anything
                // is sent.
                AccountsValue[] accountsList = new AccountsValue[addAcount];
                for (int i = 0; i < addAcount; i++)
                {
                    if (isCancled)
                    {
                        return;
                    }

                    accountsList[i] = accounts[i];
                }

                if (accountsList.Length > 0)
                {
                    List<AccountsValue> accountList = new List<AccountsValue>();

                    // Uses the same reverse-order batching as EditAccounts, applied to the
                    // accounts that fit.
                    for (int countAcc = accountsList.Length; countAcc > 0; countAcc--)
                    {
                        if (isCancled)
                        {
                            return;
                        }

                        accountList.Add(accountsList[countAcc - 1]);

                        if (accountList.Count == operationStep || countAcc == 1)
                        {
                            ACCOUNT_INFORMATION_ENTRY[] setData = new ACCOUNT_INFORMATION_ENTRY[accountList.Count];

                            // addNew true makes CreateSetData fill fallback limits with
                            // LIMIT_TYPE.NONE instead of reading the account from the device.
                            setData = CreateSetData(accountList.ToArray(), setData, true);

                            var setResponse = service.add_account_information(setData);

                            if (setResponse.result != RESULT_CODE_TYPE.NORMAL)
                            {
                                // ACCOUNT_ADD_FAIL and unrecognized results both become
                                // exc_add_account, while MAX_ACCOUNT becomes exc_max_account.
                                switch (setResponse.result)
                                {
                                    case RESULT_CODE_TYPE.ACCOUNT_ADD_FAIL:
                                        Log.ErrorFormat("BRAVALIAAccountController.AddAccounts: addResponse.result == {0}", setResponse.result);
                                        throw new AccountOperatorException("exc_add_account");
                                    case RESULT_CODE_TYPE.MAX_ACCOUNT:
                                        Log.ErrorFormat("BRAVALIAAccountController.AddAccounts: addResponse.result == {0}", setResponse.result);
                                        throw new AccountOperatorException("exc_max_account");
                                    default:
                                        Log.ErrorFormat("BRAVALIAAccountController.AddAccounts: addResponse.result == {0}", setResponse.result);
                                        throw new AccountOperatorException("exc_add_account");
                                }
                            }

                            AccountsControllerResult accountCountrollerResult = new AccountsControllerResult();

                            accountCountrollerResult.DeviceID = this.DeviceID;
                            accountCountrollerResult.Result = true;
                            accountCountrollerResult.Count = accountList.Count;
                            if (!isCancled)
                            {
                                GlobalEventArgs gealog = new GlobalEventArgs("ACCOUNT_CONTROLLER_RESULT");
                                gealog.GetProperties().Add("ACCOUNT_CONTROLLER_RESULT", accountCountrollerResult);
                                EventManagerFactory.GetEventManager().FireEvent("ACCOUNT_CONTROLLER_RESULT", this, gealog);
                            }

                            accountList.Clear();
                        }
                    }
                }

                // Thrown only after the accounts that fit were added and their events fired, so
                // the caller learns that the rest were dropped.
                if (tooMuch)
                {
                    Log.Error("BRAVALIAAccountController.AddAccounts: accounts.Length");
                    throw new AccountOperatorException("exc_over_account_num");
                }

                Log.Debug("BRAVALIAAccountController.AddAccount: AddAccount finished.");
            }
			catch(Exception e)
			{
                Log.ErrorFormat("BRAVALIAAccountController.AddAccount.Exceprion.Message: {0}", e.Message);
                Log.ErrorFormat("BRAVALIAAccountController.AddAccount.Exceprion.StackTrace: {0}", e.StackTrace);
                if ((e is Exceptions.AccountControllerException))
                {
                    throw e;
                }
                else
                {
                    throw new AccountOperatorException("exc_timeout");
                }
            }  //try
			finally
			{
                eventManager.RemoveHandler("ACCOUNT_CONTROLLER_CANCLE_EVENT", cancleEventHandler);
            }
        }

		/// <summary>
		/// Removes all user accounts.
		/// <code>
		/// Example of use
		/// AccountControllerFactory factory;
		/// AccountController controller;
		/// AccountsValue aValue;
		/// 
		/// factory = new AccountControllerFactory(Device);
		/// controller = factory.GetAccountController();
		/// if(true == controller.UnlockSecurity())
		/// {
		///		controller.RemoveAllAccounts();
		///		controller.LockSecurity();
		/// }
		/// </code>
		/// </summary>
		/// <returns></returns>
		/// <exception cref="BRAVALIAAccountController.Exceptions.AccountOption">
		/// exc_unexpected
		/// exc_timeout
		/// </exception>
		public override void RemoveAllAccounts()
		{
			// Reads the account configuration, deletes every account, then writes the
			// configuration read before the delete back to the device. The read must come first: a
			// failed read throws before the delete, leaving all accounts in place.
			Log.Debug("BRAVALIAAccountController.RemoveAllAccounts: RemoveAllAccounts called.");

			try
			{
				Log.Debug("BRAVALIAAccountController.RemoveAllAccounts: Get getResponse.");
                var request0 = new get_account_configurationRequest();

                var getResponse = service.get_account_configuration(request0);

                if(getResponse.result != RESULT_CODE_TYPE.NORMAL)
				{
					Log.ErrorFormat("BRAVALIAAccountController.GetDeviceAccountSettings: get_account_configResponse.result == {0}", getResponse.result.ToString());
					throw new AccountOperatorException("exc_unexpected");
				}

				Log.Debug("BRAVALIAAccountController.RemoveAllAccounts: Get getResponse.");
				var request1 = new delete_all_account_informationRequest();

                // A non-NORMAL delete result throws before the write, so the configuration is
                // written back only after a successful delete.
                var deleteResponse = service.delete_all_account_information(request1);

                if (deleteResponse.result != RESULT_CODE_TYPE.NORMAL)
				{
					Log.ErrorFormat("BRAVALIAAccountController.RemoveAllAccounts: clear_allResponse.result == {0}", deleteResponse.result.ToString());
					throw new AccountOperatorException("exc_unexpected");
				}

                var request2 = new set_account_configurationRequest();

                request2.account_management = new ACCOUNT_MANAGEMENT_ENTRY();

                // The request carries the exact entry object returned by the earlier read.
                request2.account_management = getResponse.account_management;

                var setResponse = this.service.set_account_configuration(request2);

                if (setResponse.result != RESULT_CODE_TYPE.NORMAL)
				{
					Log.ErrorFormat("BRAVALIAAccountController.RemoveAllAccounts: set_account_configRespnse.result == {0}", setResponse.result.ToString());
					throw new AccountOperatorException("exc_unexpected");
				}

				Log.Debug("BRAVALIAAccountController.RemoveAllAccounts: ResetAllAccount finished.");
            }

			catch(Exception e)
			{
                Log.ErrorFormat("BRAVALIAAccountController.RemoveAllAccounts.Exceprion.Message: {0}",e.Message);
                Log.ErrorFormat("BRAVALIAAccountController.RemoveAllAccounts.Exceprion.StackTrace: {0}",e.StackTrace);
                if ((e is Exceptions.AccountControllerException))
                {
                    throw e;
                }
                else
                {
                    throw new AccountOperatorException("exc_timeout");
                }
            }  //try
		}

		/// <summary>
		/// Resets the counter of all user accounts.
		/// <code>
		/// Example of use
		/// AccountControllerFactory factory;
		/// AccountController controller;
		/// AccountsValue aValue;
		/// 
		/// factory = new AccountControllerFactory(Device);
		/// controller = factory.GetAccountController();
		/// if(true == controller.UnlockSecurity())
		/// {
		///		controller.ResetAllAccountCounters();
		///		controller.LockSecurity();
		/// }
		/// </code>
		/// </summary>
		/// <returns></returns>
		/// <exception cref="BRAVALIAAccountController.Exceptions.AccountOption">
		/// exc_unexpected
		/// exc_timeout
		/// </exception>
		public override void ResetAllAccountCounters()
		{
			// Clears every account's counters with one clear_all_counter call; any non-NORMAL
			// result becomes exc_unexpected.
			Log.Debug("BRAVALIAAccountController.ResetAllAccount: ResetAllAccount called.");

			try
			{
				Log.Debug("BRAVALIAAccountController.ResetAllAccount: Get getResponse.");
                var request = new clear_all_counterRequest();

                var getResponse = this.service.clear_all_counter(request);

                if (getResponse.result != RESULT_CODE_TYPE.NORMAL)
                {
                    Log.ErrorFormat("BRAVALIAAccountController.ResetAllAccount: clear_allResponse.result == {0}", getResponse.result.ToString());
                    throw new AccountOperatorException("exc_unexpected");
                }

                Log.Debug("BRAVALIAAccountController.ResetAllAccount: ResetAllAccount finished.");
            }
			catch(Exception e)
			{
                Log.ErrorFormat("BRAVALIAAccountController.ResetAllAccount.Exceprion.Message: {0}", e.Message);
                Log.ErrorFormat("BRAVALIAAccountController.ResetAllAccount.Exceprion.StackTrace: {0}", e.StackTrace);
                if ((e is Exceptions.AccountControllerException))
                {
                    throw e;
                }
                else
                {
                    throw new AccountOperatorException("exc_timeout");
                }
            }  //try
		}

		/// <summary>
		/// Resets the user specified account counter.
		/// <code>
		/// Example of use
		/// AccountControllerFactory factory;
		/// AccountController controller;
		/// AccountsValue aValue;
		/// 
		/// factory = new AccountControllerFactory(Device);
		/// controller = factory.GetAccountController();
		/// if(true == controller.UnlockSecurity())
		/// {
		///		controller.ResetAccountCounter(aValue);
		///		controller.LockSecurity();
		/// }
		/// </code>
		/// </summary>
		/// <param name="account">Account information that reset</param>
		/// <returns></returns>
		/// <exception cref="BRAVALIAAccountController.Exceptions.AccountOption">
		/// exc_unexpected
		/// exc_nosuch_account
		/// exc_timeout
		/// </exception>
		public override void ResetAccountCounter(AccountsValue account)
		{ 
			// "Other" is sent as "OTHER", as in RemoveAccount; NOSUCH_ACCOUNT maps to
			// exc_nosuch_account.
			Log.Debug("BRAVALIAAccountController.ResetAccountCounter: ResetAccountCounter called.");
        
			try
			{
				Log.Debug("BRAVALIAAccountController.ResetAccountCounter: Get getResponse.");
                var request = new clear_counterRequest();
                request.code = account.AccountID;
                if(request.code == "Other")
				{
					request.code = "OTHER";
				}

                var getResponse = this.service.clear_counter(request);

                if (getResponse.result != RESULT_CODE_TYPE.NORMAL)
				{
					switch(getResponse.result)
					{
						case RESULT_CODE_TYPE.NOSUCH_ACCOUNT:
                            Log.ErrorFormat("BRAVALIAAccountController.EditAccount: update_accountResponse.result == {0}", getResponse.result.ToString());
                            throw new AccountOperatorException("exc_nosuch_account");
                        default:
                            Log.ErrorFormat("BRAVALIAAccountController.EditAccount: update_accountResponse.result == {0}", getResponse.result.ToString());
                            throw new AccountOperatorException("exc_unexpected");
                        }
				}
				Log.Debug("BRAVALIAAccountController.ResetAccountCounter: ResetAllAccount finished.");
            }
			catch(Exception e)
			{
                Log.ErrorFormat("BRAVALIAAccountController.ResetAccountCounter.Exceprion.Message: {0}", e.Message);
                Log.ErrorFormat("BRAVALIAAccountController.ResetAccountCounter.Exceprion.StackTrace: {0}", e.StackTrace);
                if ((e is Exceptions.AccountControllerException))
                {
                    throw e;
                }
                else
                {
                    throw new AccountOperatorException("exc_timeout");
                }
            }  //try
        }

		/// <summary>
		/// Gets account number of the machine.
		/// <code>
		/// Example of use
		/// AccountControllerFactory factory;
		/// AccountController controller;
		/// AccountsValue aValue;
		/// 
		/// factory = new AccountControllerFactory(Device);
		/// controller = factory.GetAccountController();
		/// if(true == controller.UnlockSecurity())
		/// {
		///		int num = controller.GetAccountCount();
		///		controller.LockSecurity();
		/// }
		/// </code>
		/// </summary>
		/// <returns>Account number.</returns>
		/// <exception cref="BRAVALIAAccountController.Exceptions.AccountOption">
		/// exc_unexpected
		/// exc_timeout
		/// </exception>
		public override int GetAccountCount()
		{ 
			// Counts accounts over SNMP, not SOAP. Returns -1 when SNMP security cannot be
			// unlocked, and AddAccounts treats that value as a failure.
			Log.Debug("BRAVALIAAccountController.GetAccountCount: GetAccountCount called.");
        
			int accountNum = -1;

			try
			{
				// A new SNMP controller is obtained on every call, for this device's parameters,
				// model and ID.
				SNMPAccountController snmpAc = SNMPAccountController.GetController(Params, this.ModelName, this.DeviceID);
                bool isSuccess = snmpAc.UnlockSecurity();
				if(isSuccess)
				{
					accountNum = snmpAc.GetAccountCount();
				}
            }
			catch(Exception e)
			{
                Log.ErrorFormat("BRAVALIAAccountController.GetAccountCount.Exceprion.Message: {0}", e.Message);
                Log.ErrorFormat("BRAVALIAAccountController.GetAccountCount.Exceprion.StackTrace: {0}", e.StackTrace);
                if ((e is Exceptions.AccountControllerException))
                {
                    throw e;
                }
                else
                {
                    throw new AccountOperatorException("exc_timeout");
                }
            }  //try

			Log.Debug("BRAVALIAAccountController.GetAccountCount: GetAccountCount finished.");
			return accountNum;
		}

		/// <summary>
		/// Gets user specified account information.
		/// <code>
		/// Example of use
		/// AccountControllerFactory factory;
		/// AccountController controller;
		/// AccountsValue aValue;
		/// 
		/// factory = new AccountControllerFactory(Device);
		/// controller = factory.GetAccountController();
		/// if(true == controller.UnlockSecurity())
		/// {
		///		aValue = controller.GetAccount(CONST_ACCOUNT_CODE);
		///		controller.LockSecurity();
		/// }
		/// </code>
		/// </summary>
		/// <param name="code">Account code</param>
		/// <returns>User specified account information. When user gets account,  return null.</returns>
		/// <exception cref="BRAVALIAAccountController.Exceptions.AccountOption">
		/// exc_unexpected
		/// exc_nosuch_account
		/// exc_timeout
		/// </exception>
		public override AccountsValue GetAccount(string AccountCode)
		{
			// Combines the account's entry from search_account_information_by_code, its counters
			// from get_counter and the device settings. The SNMP controller then adjusts the
			// counters by balance pattern, fax port count and media sizes. Each call therefore
			// makes several SOAP requests plus SNMP queries.
			AccountsValue aValue = new AccountsValue(AccountCode);

			Log.Debug("BRAVALIAAccountController.GetAccount: GetAccount called.");
        
			try
			{
				Log.Debug("BRAVALIAAccountController.GetAccount: Get getResponse.");
                aValue = GetAccountInformation(aValue, AccountCode);

				//get Counter.
				aValue = GetCounters(aValue);

                AccountsDeviceValue deviceInfoValue = new AccountsDeviceValue();
                // Supplies the balance pattern, fax port count and media sizes passed to
                // Counteradjust; this call makes SNMP and SOAP requests of its own.
                deviceInfoValue = GetDeviceAccountSettings();

                SNMPAccountController snmpAc = SNMPAccountController.GetController(Params, this.ModelName, this.DeviceID);
                aValue = snmpAc.Counteradjust(aValue, deviceInfoValue.BalancePattern, deviceInfoValue.FaxPortNum, deviceInfoValue.MediaSize, true);

                // "OTHER" from the device is returned as "Other", reversing the conversion made on
                // the way in.
                if(aValue.AccountID == "OTHER")
				{
					aValue.AccountID = "Other";
				}
			}
			catch(Exception e)
			{
                Log.ErrorFormat("BRAVALIAAccountController.configurationResponse.Exceprion.Message: {0}", e.Message);
                Log.ErrorFormat("BRAVALIAAccountController.configurationResponse.Exceprion.StackTrace: {0}", e.StackTrace);
                if ((e is Exceptions.AccountControllerException))
                {
                    throw e;
                }
                else
                {
                    throw new AccountOperatorException("exc_timeout");
                }
            }  //try

			Log.Debug("BRAVALIAAccountController.GetAccount: GetAccount finished.");
			return aValue;
		}

		/// <summary>
		/// Gets all user account list .
		/// <code>
		/// Example of use
		/// AccountControllerFactory factory;
		/// AccountController controller;
		/// AccountsValue aValue;
		/// 
		/// factory = new AccountControllerFactory(Device);
		/// controller = factory.GetAccountController();
		/// if(true == controller.UnlockSecurity())
		/// {
		///		aValue = controller.GetAccountList();
		///		controller.LockSecurity();
		/// }
		/// </code>
		/// </summary>
		/// <returns>All user account list</returns>
		/// <exception cref="BRAVALIAAccountController.Exceptions.AccountOption">
		/// exc_unexpected
		/// exc_timeout
		/// </exception>
		public override AccountsListValue GetAccountList()
		{
			// Opens a device-side enumeration with pages of operationStep entries and polls it
			// until ENUM_END. For each entry it builds an AccountsValue from the list row, fetches
			// counters, adjusts them over SNMP, adds the result and fires an event with Count 1.
			// On cancel it returns the accounts gathered so far.
			AccountsListValue aListValue = new AccountsListValue();

			Log.Debug("BRAVALIAAccountController.GetAccountList: GetAccountList called.");

            bool isCancled = false;
            IEventManager eventManager = EventManagerFactory.GetEventManager();
            GlobalEventHandler cancleEventHandler;

            cancleEventHandler = delegate(object sender, GlobalEventArgs gea)
                {
                    if (gea["device_id"].Equals(this.DeviceID))
                    {
                        isCancled = true;
                    }
                };
            eventManager.AddHandler("ACCOUNT_CONTROLLER_CANCLE_EVENT", cancleEventHandler);
            accountListCache = null;
			try
			{
                Log.Debug("BRAVALIAAccountController.GetSectionCode: get_account_configurationRequest");

                AccountsDeviceValue deviceInfoValue = new AccountsDeviceValue();
                // Device settings are read once for the whole list and reused for every account's
                // counter adjustment.
                deviceInfoValue = GetDeviceAccountSettings();

                SNMPAccountController snmpAc = SNMPAccountController.GetController(Params, this.ModelName, this.DeviceID);

                var request0 = new create_account_information_enumerationRequest();
                request0.number = operationStep;
                var enumRespons = this.service.create_account_information_enumeration(request0);

                // A failure to open the enumeration is reported as exc_timeout, not
                // exc_unexpected.
                if (enumRespons.result != RESULT_CODE_TYPE.NORMAL)
                {
                    Log.ErrorFormat("BRAVALIAAccountController.GetAccountList: enumerationResponse.result == {0}", enumRespons.result.ToString());
                    throw new AccountOperatorException("exc_timeout");
                }

                // Runs until the device reports ENUM_END, an error result is thrown, or a cancel
                // returns the partial list.
                while (true)
                {
                    if (isCancled)
                    {
                        return aListValue;
                    }

                    Log.Debug("BRAVALIAAccountController.GetAccountList: Get getListResponse.");
                    var request = new get_account_information_listRequest()
                    {
                        enumeration = enumRespons.enumeration
                    };

                    var getListResponse = this.service.get_account_information_list(request);
                    Log.DebugFormat("BRAVALIAAccountController.GetAccountList: getListResponse.result == {0}", getListResponse.result.ToString());

					// The device is still preparing the page, so the loop waits waitForAWhileConst
					// (1000 ms) and asks again with the same enumeration handle.
					if(getListResponse.result == RESULT_CODE_TYPE.STATUSINPROGAGATE)
					{
                        Log.Debug("BRAVALIAAccountController.GetAccountList: Go to sleep for a while");
						// Waiting 1 second. Because SOAP processing is intensional. Considering PC load.
						System.Threading.Thread.Sleep(waitForAWhileConst);
						continue;
					}
					else if(getListResponse.result != RESULT_CODE_TYPE.NORMAL && getListResponse.result != RESULT_CODE_TYPE.ENUM_END)
					{
						// Any result other than NORMAL, ENUM_END or the in-progress code ends the
						// listing with exc_timeout.
						Log.ErrorFormat("BRAVALIAAccountController.GetAccountList: getListResponse.result == {0}", getListResponse.result.ToString());
						throw new AccountOperatorException("exc_timeout");
					}
                    else if (isCancled)
                    {
                        return aListValue;
                    }
                    else
                    {
                        // Stores the page; GetCounters, called for each row below, resets this
                        // field to null.
                        this.accountListCache = getListResponse.account_information;
                        
                        foreach (var row in getListResponse.account_information)
                        {
                            if (isCancled)
                            {
                                return aListValue;
                            }
                            
                            // Built from the list row itself, so no per-account search request is
                            // made; only the counters need a further call.
                            AccountsValue aValue = new AccountsValue(row.group.code);
                            aValue = AccountInformationConfig(aValue, row);
                            // One get_counter request per account, so listing time grows with the
                            // number of accounts.
                            aValue = GetCounters(aValue);
                            // Uses the balance pattern, fax port count and media sizes read once
                            // before the loop.
                            aValue = snmpAc.Counteradjust(aValue, deviceInfoValue.BalancePattern, deviceInfoValue.FaxPortNum, deviceInfoValue.MediaSize, true);
                            aListValue.AddAccount(aValue);

                            AccountsControllerResult accountCountrollerResult = new AccountsControllerResult();
                            accountCountrollerResult.DeviceID = this.DeviceID;
                            accountCountrollerResult.Result = true;
                            accountCountrollerResult.Account = aValue;
                            accountCountrollerResult.Count = 1;
                            // A cancel noticed at this point keeps the account in the returned
                            // list but fires no event for it.
                            if (isCancled)
                            {
                                break;
                            }

                            if (!isCancled)
                            {
                                GlobalEventArgs gealog = new GlobalEventArgs("ACCOUNT_CONTROLLER_RESULT");
                                gealog.GetProperties().Add("ACCOUNT_CONTROLLER_RESULT", accountCountrollerResult);
                                EventManagerFactory.GetEventManager().FireEvent("ACCOUNT_CONTROLLER_RESULT", this, gealog);
                            }
                        }

                        // An ENUM_END response still carries a page, which has been processed
                        // above before the loop ends.
                        if (getListResponse.result == RESULT_CODE_TYPE.ENUM_END)
                        {
                            break;
                        }
                    }
                }
				Log.Debug("BRAVALIAAccountController.GetAccountList: List was gotten. try to destroy enumeration");

                // Destroying the enumeration is best-effort: failures are logged and the gathered
                // list is still returned.
                try
                {
                    var request2 = new destroy_account_information_enumerationRequest();
                    request2.enumeration = enumRespons.enumeration;
                    this.service.destroy_account_information_enumeration(request2);
                }
                catch (Exception e)
                {
                    Log.ErrorFormat("BRAVALIAAccountController.GetAccountList.Exceprion.Message: {0}", e.Message);
                    Log.ErrorFormat("BRAVALIAAccountController.GetAccountList.Exceprion.StackTrace: {0}", e.StackTrace);
                }
            }
			catch(Exception e)
			{
                Log.ErrorFormat("BRAVALIAAccountController.GetAccountList.Exceprion.Message: {0}", e.Message);
                Log.ErrorFormat("BRAVALIAAccountController.GetAccountList.Exceprion.StackTrace: {0}", e.StackTrace);
                if ((e is Exceptions.AccountControllerException))
                {
                    throw e;
                }
                else
                {
                    throw new AccountOperatorException("exc_timeout");
                }
            }  //try
			finally
			{
                eventManager.RemoveHandler("ACCOUNT_CONTROLLER_CANCLE_EVENT", cancleEventHandler);
            }

			Log.Debug("BRAVALIAAccountController.GetAccountList: GetAccountList finished.");
			return aListValue;
		}

		/// <summary>
		/// Returns true whenever it returns; a failed login throws AccountAuthenticationException
		/// from Login instead.
		/// </summary>
		public override bool UnlockSecurity()
		{
			Login();

			return true;
		}

		/// <summary>
		/// Logout swallows its errors, so this always returns true.
		/// </summary>
		public override bool LockSecurity()
		{
			Logout();
			return true;
		}
		public override ModelHandling.AccountModel GetModelInfo()
		{
			return accountMdoel;
		}
		#endregion


		
		#region private method
		/// <summary>
		/// Sets the Snmp.
		/// </summary>
		/// <param name="value"></param>
		/// <returns></returns>
		private AccountsDeviceValue SnmpSetting(AccountsDeviceValue value)
		{
			// Fills SNMP-derived device facts into value. Every failure is caught below, including
			// the exc_obtain_counter_base thrown when SNMP security cannot be unlocked. The value
			// is then returned as far as it was filled, so GetDeviceAccountSettings never fails
			// because of SNMP.
			try
			{
				SNMPAccountController snmpAc = SNMPAccountController.GetController(Params, this.ModelName, this.DeviceID);
				bool isSuccess = snmpAc.UnlockSecurity();
				if(isSuccess)
				{
					value.MfpModel = snmpAc.IsMfpModel();
					value.FaxPortNum = snmpAc.GetFaxPortNum();
					value.Japan_Metric = snmpAc.GetJapanMetric();
					value.AccountsNum = snmpAc.GetAccountCount();
					value.CountLimit_Base = snmpAc.CountLimitBase();
					value.CountLimit_Max = snmpAc.CountLimitMax();
					value.MediaSizeList = snmpAc.GetMediaNameList();
					value.MediaTypeList = snmpAc.GetMediaTypeList();
				}
				else
				{
                    Log.Error("BRAVALIAAccountController.SnmpSetting: UnlockSecurity");
					throw new AccountOperatorException("exc_obtain_counter_base");
				}
				return value;
			}
			catch
			{
				// Swallows every exception; fields set before the failure keep their new values
				// and later ones keep their old values.
				return value;
			} //try
		}

        private void Login()
		{
			// Logs in through the login controller and copies the returned token to both SOAP
			// stubs. Any exception inside the try, including those thrown for AUTH_TIME_OUT and
			// other results, is replaced by AccountAuthenticationException with the localized
			// auth_fail text, and the account stub's token is cleared.
			Log.Debug("BRAVALIAAccountController.Login: Login called.");
			// This check is outside the try, so only a missing account stub reaches the caller as
			// exc_timeout.
			if(this.service == null)
			{
				Log.Error("BRAVALIAAccountController.Login: service == null.");
				throw new AccountAuthenticationException("exc_timeout");
			}

			try
			{
				LoginResult result = this.loginController.Login(true);
				// Judge whether login was succeed.
				switch(result.ResultCode)
				{
					case LoginResult.LoginResultCodeType.SUCCEEDED:
                        // Both stubs share one session token, so device-settings requests run in
                        // the same session as account requests.
                        this.service.UserToken = this.deviceSettService.UserToken = result.UserToken;	// Set this user session token to this stub class.
                        break;

                    // auth timeout
                    case LoginResult.LoginResultCodeType.AUTH_TIME_OUT:
						Log.ErrorFormat("BRAVALIAAccountController.Login: statusResponse.result == {0}", LoginResult.LoginResultCodeType.AUTH_TIME_OUT.ToString());
						throw new AccountAuthenticationException("exc_timeout");

                    // others
                    default:
                        Log.ErrorFormat("BRAVALIAAccountController.Login: loginResponse.result == {0}", LoginResult.LoginResultCodeType.AUTH_FAILED.ToString());
                        throw new AccountAuthenticationException(ControllerHelper.GetLocalized("auth_fail"));
                }
                Log.Debug("BRAVALIAAccountController.Login: Login called. service.UserToken was set.");
            }
			catch(Exception e)
			{
                // Clears the token so a failed login leaves no session token on the account stub.
                this.service.UserToken = null; //delete

                Log.ErrorFormat("BRAVALIAAccountController.Login: Exeption.Message: {0}", e.Message);
                Log.ErrorFormat("BRAVALIAAccountController.Login: Exeption.StackTrace: {0}", e.StackTrace);
                throw new AccountAuthenticationException(ControllerHelper.GetLocalized("auth_fail"));
            }
            Log.Debug("BRAVALIAAccountController.Login: Login Finished.");
        }

        private void Logout()
		{
			// Ends the session if the account stub holds a token and clears the token in every
			// case. Errors from the login controller are ignored, so LockSecurity cannot fail.
			Log.Debug("BRAVALIAAccountController.Logout: Logout called.");
			// Without a stub there is nothing to log out, so the method returns quietly.
			if(this.service == null)
			{
				return;
			}

			try
			{
				// Check whether session is valid.
				if(this.service.UserToken != null)
				{
					this.loginController.Logout(this.service.UserToken);
                    Log.Debug("BRAVALIAAccountController.Logout: Logout called for service.UserToken.");
                }
            }
			catch(Exception)
			{
			}
			finally
			{
                // Runs even if the logout call failed, so the account stub never keeps a token
                // after Logout.
                this.service.UserToken = null;  // delete this user session token from this stub class.
            }
            Log.Debug("BRAVALIAAccountController.Logout: Logout Finished.");
        }

		private void StartService()
		{
			// Creates both SOAP stubs pointed at the configured URI, then performs one login and
			// logout. That round trip makes construction fail with AccountAuthenticationException
			// when login fails, and it leaves no session open.
			this.service = new AccountManagementService();
            // Replaces the fixed local host prefix in the stub's Url with soapParams.Uri and keeps
            // the rest of the path.
            this.service.Url = this.service.Url.Replace("http://127.0.0.1:9090", this.soapParams.Uri);
            this.service.Timeout = this.soapParams.SoapTimeout;
            try
            {
                // The device-settings stub is optional: if creating it fails, the failure is
                // logged and deviceSettService stays null.
                this.deviceSettService = new DeviceSettings.DeviceSettingService();
                this.deviceSettService.Url = this.deviceSettService.Url.Replace("http://127.0.0.1:9090", this.soapParams.Uri);
                this.deviceSettService.Timeout = this.soapParams.SoapTimeout;
            }
            catch (Exception)
            {
                Log.Debug("BRAVALIAAccountController.StartService: DeviceSettingService was not created.");
            }

            Login();
            Logout();
        }

		private void EndService()
		{
            // Logs out before dropping the stubs, so the session token is released first.
            Logout();
            // Destroy service instance.
            this.service = null;
            this.deviceSettService = null;
        }

		private AccountsValue AccountInformationConfig(AccountsValue accountsValue, ACCOUNT_INFORMATION_ENTRY response)
		{
			// Copies one device entry into accountsValue and returns the same object. Name and
			// furigana are copied only when present, and "others-department" becomes "Other" for
			// the name and an empty sub name. Each limit_setting kind sets one balance item count
			// and one limit mode; kinds not listed here are ignored.
			accountsValue.AccountID = response.group.code;
			if(response.group.name != null)
			{
				if(response.group.name.Equals("others-department"))
				{
					accountsValue.AccountName = "Other";
				}
				else
				{
					accountsValue.AccountName = response.group.name;
				}
			}
			if(response.group.furigana != null)
			{
				if(response.group.furigana.Equals("others-department"))
				{
					accountsValue.AccountSubName = string.Empty;
				}
				else
				{
					accountsValue.AccountSubName = response.group.furigana;
				}
			}
			// A missing limit block gives Unknouwn, the same as an unrecognized port type.
			if(response.limit != null)
			{
				switch(response.limit.limit_fax_port)
				{
					case LIMIT_FAX_PORT_TYPE.RESTRICTION_PORTTWO:
						accountsValue.FaxPortRestriction = faxPortRestrictions.Inhibition_Port2;
						break;
					case LIMIT_FAX_PORT_TYPE.RESTRICTION_PORTONE:
						accountsValue.FaxPortRestriction = faxPortRestrictions.Inhibition_Port1;
						break;
					case LIMIT_FAX_PORT_TYPE.NONE:
						accountsValue.FaxPortRestriction = faxPortRestrictions.No_Restriction;
						break;
					default:
						accountsValue.FaxPortRestriction = faxPortRestrictions.Unknouwn;
						break;
				}
			}
			else
			{
				accountsValue.FaxPortRestriction = faxPortRestrictions.Unknouwn;
			}


			// Fresh balance objects are created on every call, so limits absent from the response
			// keep these constructors' defaults rather than earlier values.
			accountsValue.BalItemValue = new AccountsBalanceItemValue(accountsValue.AccountIndex);
			accountsValue.BalLimitValue = new AccountsBalanceLimitValue(accountsValue.AccountIndex);
			// A null limit or limit_setting is treated as an empty list, so no balance field is
			// set.
			foreach(RESTRICTION_SETTING_ENTRY rse in ((response.limit != null && response.limit.limit_setting != null) ? response.limit.limit_setting : new RESTRICTION_SETTING_ENTRY[0]))
			{
				switch(rse.kind)
				{
					// Device kind names and AccountsValue field names are crossed: COPY fills
					// TotalPrint while PRINT fills CopyTotal. CreateSetData uses the same pairs in
					// reverse, so the two must change together.
					case COUNTER_KIND_TYPE.COPY:
						accountsValue.BalItemValue.BalItem_TotalPrint = (int)rse.count;
						switch(rse.mode)
						{
							// Mode mapping shared by every kind: RESTRICTION_COUNT is
							// CounterLimit, RESTRICTION_STOP is RejectUsage, NONE is OFF, and
							// anything else is Unknown.
							case LIMIT_TYPE.RESTRICTION_COUNT:
								accountsValue.BalLimitValue.BalLim_TotalPrint = balanceLimits.CounterLimit;
								break;
							case LIMIT_TYPE.RESTRICTION_STOP:
								accountsValue.BalLimitValue.BalLim_TotalPrint = balanceLimits.RejectUsage;
								break;
							case LIMIT_TYPE.NONE:
								accountsValue.BalLimitValue.BalLim_TotalPrint = balanceLimits.OFF;
								break;
							default:
								accountsValue.BalLimitValue.BalLim_TotalPrint = balanceLimits.Unknown;
								break;
						}
						break;
					case COUNTER_KIND_TYPE.COPY_FULLCOLOR:
						accountsValue.BalItemValue.BalItem_TotalFullColorPrint = (int)rse.count;
						switch(rse.mode)
						{
							case LIMIT_TYPE.RESTRICTION_COUNT:
								accountsValue.BalLimitValue.BalLim_TotalFullColorPrint = balanceLimits.CounterLimit;
								break;
							case LIMIT_TYPE.RESTRICTION_STOP:
								accountsValue.BalLimitValue.BalLim_TotalFullColorPrint = balanceLimits.RejectUsage;
								break;
							case LIMIT_TYPE.NONE:
								accountsValue.BalLimitValue.BalLim_TotalFullColorPrint = balanceLimits.OFF;
								break;
							default:
								accountsValue.BalLimitValue.BalLim_TotalFullColorPrint = balanceLimits.Unknown;
								break;
						}
						break;
					case COUNTER_KIND_TYPE.COPY_MONOCROME:
						accountsValue.BalItemValue.BalItem_TotalMonoColorPrint = (int)rse.count;
						switch(rse.mode)
						{
							case LIMIT_TYPE.RESTRICTION_COUNT:
								accountsValue.BalLimitValue.BalLim_TotalMonoColorPrint = balanceLimits.CounterLimit;
								break;
							case LIMIT_TYPE.RESTRICTION_STOP:
								accountsValue.BalLimitValue.BalLim_TotalMonoColorPrint = balanceLimits.RejectUsage;
								break;
							case LIMIT_TYPE.NONE:
								accountsValue.BalLimitValue.BalLim_TotalMonoColorPrint = balanceLimits.OFF;
								break;
							default:
								accountsValue.BalLimitValue.BalLim_TotalMonoColorPrint = balanceLimits.Unknown;
								break;
						}
						break;
					case COUNTER_KIND_TYPE.PRINT:
						accountsValue.BalItemValue.BalItem_CopyTotal = (int)rse.count;
						switch(rse.mode)
						{
							case LIMIT_TYPE.RESTRICTION_COUNT:
								accountsValue.BalLimitValue.BalLim_CopyTotal = balanceLimits.CounterLimit;
								break;
							case LIMIT_TYPE.RESTRICTION_STOP:
								accountsValue.BalLimitValue.BalLim_CopyTotal = balanceLimits.RejectUsage;
								break;
							case LIMIT_TYPE.NONE:
								accountsValue.BalLimitValue.BalLim_CopyTotal = balanceLimits.OFF;
								break;
							default:
								accountsValue.BalLimitValue.BalLim_CopyTotal = balanceLimits.Unknown;
								break;
						}
						break;
					case COUNTER_KIND_TYPE.PRINT_FULLCOLOR:
						accountsValue.BalItemValue.BalItem_CopyFullColor = (int)rse.count;
						switch(rse.mode)
						{
							case LIMIT_TYPE.RESTRICTION_COUNT:
								accountsValue.BalLimitValue.BalLim_CopyFullColor = balanceLimits.CounterLimit;
								break;
							case LIMIT_TYPE.RESTRICTION_STOP:
								accountsValue.BalLimitValue.BalLim_CopyFullColor = balanceLimits.RejectUsage;
								break;
							case LIMIT_TYPE.NONE:
								accountsValue.BalLimitValue.BalLim_CopyFullColor = balanceLimits.OFF;
								break;
							default:
								accountsValue.BalLimitValue.BalLim_CopyFullColor = balanceLimits.Unknown;
								break;
						}
						break;
					case COUNTER_KIND_TYPE.PRINT_MONOCROME:
						accountsValue.BalItemValue.BalItem_CopyMonoColor = (int)rse.count;
						switch(rse.mode)
						{
							case LIMIT_TYPE.RESTRICTION_COUNT:
								accountsValue.BalLimitValue.BalLim_CopyMonoColor = balanceLimits.CounterLimit;
								break;
							case LIMIT_TYPE.RESTRICTION_STOP:
								accountsValue.BalLimitValue.BalLim_CopyMonoColor = balanceLimits.RejectUsage;
								break;
							case LIMIT_TYPE.NONE:
								accountsValue.BalLimitValue.BalLim_CopyMonoColor = balanceLimits.OFF;
								break;
							default:
								accountsValue.BalLimitValue.BalLim_CopyMonoColor = balanceLimits.Unknown;
								break;
						}
						break;
					case COUNTER_KIND_TYPE.PRINTER:
						accountsValue.BalItemValue.BalItem_PrinterTotal = (int)rse.count;
						switch(rse.mode)
						{
							case LIMIT_TYPE.RESTRICTION_COUNT:
								accountsValue.BalLimitValue.BalLim_PrinterTotal = balanceLimits.CounterLimit;
								break;
							case LIMIT_TYPE.RESTRICTION_STOP:
								accountsValue.BalLimitValue.BalLim_PrinterTotal = balanceLimits.RejectUsage;
								break;
							case LIMIT_TYPE.NONE:
								accountsValue.BalLimitValue.BalLim_PrinterTotal = balanceLimits.OFF;
								break;
							default:
								accountsValue.BalLimitValue.BalLim_PrinterTotal = balanceLimits.Unknown;
								break;
						}
						break;
					case COUNTER_KIND_TYPE.PRINTER_FULLCOLOR:
						// PRINTER_FULLCOLOR fills BalItem_PrinterColor for the count but
						// BalLim_PrinterFullColor for the mode.
						accountsValue.BalItemValue.BalItem_PrinterColor = (int)rse.count;
						switch(rse.mode)
						{
							case LIMIT_TYPE.RESTRICTION_COUNT:
								accountsValue.BalLimitValue.BalLim_PrinterFullColor = balanceLimits.CounterLimit;
								break;
							case LIMIT_TYPE.RESTRICTION_STOP:
								accountsValue.BalLimitValue.BalLim_PrinterFullColor = balanceLimits.RejectUsage;
								break;
							case LIMIT_TYPE.NONE:
								accountsValue.BalLimitValue.BalLim_PrinterFullColor = balanceLimits.OFF;
								break;
							default:
								accountsValue.BalLimitValue.BalLim_PrinterFullColor = balanceLimits.Unknown;
								break;
						}
						break;
					case COUNTER_KIND_TYPE.SCAN:
						// The SCAN kind fills the ScanOther fields.
						accountsValue.BalItemValue.BalItem_ScanOther = (int)rse.count;
						switch(rse.mode)
						{
							case LIMIT_TYPE.RESTRICTION_COUNT:
								accountsValue.BalLimitValue.BalLim_ScanOther = balanceLimits.CounterLimit;
								break;
							case LIMIT_TYPE.RESTRICTION_STOP:
								accountsValue.BalLimitValue.BalLim_ScanOther = balanceLimits.RejectUsage;
								break;
							case LIMIT_TYPE.NONE:
								accountsValue.BalLimitValue.BalLim_ScanOther = balanceLimits.OFF;
								break;
							default:
								accountsValue.BalLimitValue.BalLim_ScanOther = balanceLimits.Unknown;
								break;
						}
						break;
					case COUNTER_KIND_TYPE.FACE_SEND:
						// The FACE_SEND kind fills the FaxSend fields.
						accountsValue.BalItemValue.BalItem_FaxSend = (int)rse.count;
						switch(rse.mode)
						{
							case LIMIT_TYPE.RESTRICTION_COUNT:
								accountsValue.BalLimitValue.BalLim_FaxSend = balanceLimits.CounterLimit;
								break;
							case LIMIT_TYPE.RESTRICTION_STOP:
								accountsValue.BalLimitValue.BalLim_FaxSend = balanceLimits.RejectUsage;
								break;
							case LIMIT_TYPE.NONE:
								accountsValue.BalLimitValue.BalLim_FaxSend = balanceLimits.OFF;
								break;
							default:
								accountsValue.BalLimitValue.BalLim_FaxSend = balanceLimits.Unknown;
								break;
						}
						break;
					default:
						break;
				}
			}
			return accountsValue;
		}

        public AccountsValue GetAccountInformation(AccountsValue accountsValue, string accountCode)
        {
            // Looks one account up by code and fills the given accountsValue through
            // AccountInformationConfig, returning that same object. Callers that pass an existing
            // object, as CreateSetData does with the caller's row, get its ID, names and balance
            // fields overwritten with the device's values.
            Log.Debug("BRAVALIAAccountController.GetAccountInformation: Get getResponse.");
            // "Other" is looked up as "OTHER", as in RemoveAccount and ResetAccountCounter.
            if (accountCode == "Other")
            {
                accountCode = "OTHER";
            }

            var request = new search_account_information_by_codeRequest();
            request.code = accountCode;
            var getResponse = this.service.search_account_information_by_code(request);

            if (getResponse.result != RESULT_CODE_TYPE.NORMAL)
            {
                switch (getResponse.result)
                {
                    case RESULT_CODE_TYPE.NOSUCH_ACCOUNT:
                        Log.ErrorFormat("BRAVALIAAccountController.EditAccount: update_accountResponse.result == {0}", getResponse.result.ToString());
                        throw new AccountOperatorException("exc_nosuch_account");
                    default:
                        Log.ErrorFormat("BRAVALIAAccountController.EditAccount: update_accountResponse.result == {0}", getResponse.result.ToString());
                        throw new AccountOperatorException("exc_unexpected");
                }
            }

            accountsValue = AccountInformationConfig(accountsValue, getResponse.account_information);

            // A name reported as "OTHER" becomes "Other" and a sub name of "OTHER" becomes empty,
            // matching the "others-department" handling in AccountInformationConfig.
            if (accountsValue.AccountName == "OTHER")
            {
                accountsValue.AccountName = "Other";
            }

            if (accountsValue.AccountSubName == "OTHER")
            {
                accountsValue.AccountSubName = string.Empty;
            }
            
            return accountsValue;
        }

        private ACCOUNT_INFORMATION_ENTRY[] CreateSetData(AccountsValue[] accounts, ACCOUNT_INFORMATION_ENTRY[] value, bool addNew)
		{			
			// Converts AccountsValue objects into device entries for an add (addNew true) or an
			// update (addNew false), writing into value in input order and returning it. The
			// limits sent depend on the balance pattern, the fax port count and whether the model
			// is MFP. When a row has no usable limits, one fallback limit is sent: the device's
			// current setting for updates, NONE for new accounts.
			try
			{
				AccountsDeviceValue deviceInfoValue = new AccountsDeviceValue();
				// One settings read per batch, shared by all rows; it includes the SNMP queries
				// that supply CountLimit_Max and the fax port count.
				deviceInfoValue = GetDeviceAccountSettings();

				// value must have at least accounts.Length slots; the callers size it exactly.
				for (int i = 0; i < accounts.Length; i++)
				{
					value[i] = new ACCOUNT_INFORMATION_ENTRY();
					value[i].group = new ACCOUNT_GROUP_ENTRY();
					value[i].limit = new ACCOUNT_RESTRICTION_SETTING_ENTRY();
				}

				int n = 0;
				foreach (AccountsValue row in accounts)
				{
					// The group and limit entries are created again here, replacing those from the
					// loop above before any field is set.
					value[n].group = new ACCOUNT_GROUP_ENTRY();
					value[n].limit = new ACCOUNT_RESTRICTION_SETTING_ENTRY();

					value[n].group.code = row.AccountID;

					//When user edit default department.
					if (value[n].group.code == "Other")
					{
						value[n].group.code = "OTHER";
					}
					
					// Names are sent only for ordinary accounts on models with Caption; for
					// "OTHER", or without Caption, name and furigana stay null.
					if(value[n].group.code != "OTHER"&& accountModel.Caption == true)
					{
						// Empty names fall back: the name uses the ID, and the sub name uses the
						// name as given. Example: ID "123" with empty name and sub name gives name
						// "123" and furigana "", which the check below turns into "123".
						if(string.IsNullOrEmpty(row.AccountName))
						{
							value[n].group.name = row.AccountID;
						}
						else
						{
							value[n].group.name = row.AccountName;
						}

						if(string.IsNullOrEmpty(row.AccountSubName))
						{
							value[n].group.furigana = row.AccountName;
						}
						else
						{
							value[n].group.furigana = row.AccountSubName;
						} 

						if(value[n].group.name == string.Empty)
						{
							value[n].group.name = value[n].group.code;
						}

						if(value[n].group.furigana == string.Empty)
						{
							value[n].group.furigana = value[n].group.name;
						}
					}
					
					// With balance values present, the limits come from the row; otherwise one of
					// the three single-entry branches at the end builds a fallback.
					if(row.BalItemValue != null)
					{
						// Fax port restriction is sent only on devices with two fax ports, and
						// only for a known value.
						if(row.FaxPortRestriction != faxPortRestrictions.Unknouwn && deviceInfoValue.FaxPortNum == 2)
						{
							switch(row.FaxPortRestriction)
							{
								case faxPortRestrictions.Inhibition_Port1:
									value[n].limit.limit_fax_port = LIMIT_FAX_PORT_TYPE.RESTRICTION_PORTONE;
									value[n].limit.limit_fax_portSpecified = true;
									break;
								case faxPortRestrictions.Inhibition_Port2:
									value[n].limit.limit_fax_port = LIMIT_FAX_PORT_TYPE.RESTRICTION_PORTTWO;
									value[n].limit.limit_fax_portSpecified = true;
									break;
								case faxPortRestrictions.No_Restriction:
									value[n].limit.limit_fax_port = LIMIT_FAX_PORT_TYPE.NONE;
									value[n].limit.limit_fax_portSpecified = true;
                                    break;
							}
						}

						// A first pass counts the limits to send so the array can be sized, and
						// the filling pass below must use the same conditions in the same order.
						// Example: an MFP with Spilit, one fax port and all limits known counts 7:
						// PrinterFullColor, FaxSend, CopyFullColor, CopyMonoColor, ScanOther,
						// CopyTotal and PrinterTotal. With Total and no fax port it counts 4:
						// ScanOther and the three Total limits.
						int limitNum = 0;

						// Printer limits apply under Spilit or on non-MFP models; copy limits only
						// under Spilit, Total limits only under Total, scan only on MFP, and fax
						// only with at least one port.
						if(row.BalLimitValue.BalLim_PrinterFullColor != balanceLimits.Unknown)
						{
							if(deviceInfoValue.BalancePattern == balancePatterns.Spilit || !accountMdoel.IsMFP)
							{
								limitNum++;
							}
						}
						if(row.BalLimitValue.BalLim_FaxSend != balanceLimits.Unknown && deviceInfoValue.FaxPortNum > 0)
						{
							limitNum++;
						}
						if(row.BalLimitValue.BalLim_CopyFullColor != balanceLimits.Unknown && deviceInfoValue.BalancePattern == balancePatterns.Spilit)
						{
							limitNum++;
						}
						if(row.BalLimitValue.BalLim_CopyMonoColor != balanceLimits.Unknown && deviceInfoValue.BalancePattern == balancePatterns.Spilit)
						{
							limitNum++;
						}
						if(row.BalLimitValue.BalLim_ScanOther != balanceLimits.Unknown && accountMdoel.IsMFP)
						{
							limitNum++;
						}
						if(row.BalLimitValue.BalLim_CopyTotal != balanceLimits.Unknown && deviceInfoValue.BalancePattern == balancePatterns.Spilit)
						{
							limitNum++;
						}
						if(row.BalLimitValue.BalLim_TotalFullColorPrint != balanceLimits.Unknown && deviceInfoValue.BalancePattern == balancePatterns.Total)
						{
							limitNum++;
						}
						if(row.BalLimitValue.BalLim_TotalMonoColorPrint != balanceLimits.Unknown && deviceInfoValue.BalancePattern == balancePatterns.Total)
						{
							limitNum++;
						}
						if(row.BalLimitValue.BalLim_TotalPrint != balanceLimits.Unknown && deviceInfoValue.BalancePattern == balancePatterns.Total)
						{
							limitNum++;
						}
						if(row.BalLimitValue.BalLim_PrinterTotal != balanceLimits.Unknown)
						{
							if(deviceInfoValue.BalancePattern == balancePatterns.Spilit || !accountMdoel.IsMFP)
							{
								limitNum++;
							}
						}
						
						// Sized from the count; the entries themselves are created only in the
						// branch below that has limits to fill.
						value[n].limit.limit_setting = new RESTRICTION_SETTING_ENTRY[limitNum];

						// No limit passed the filters, so one fallback entry replaces the empty
						// array.
						if(limitNum == 0)
						{
							AccountsValue getAccountsValue = new AccountsValue(row.AccountID);
							// For updates the account's current limits are read from the device;
							// for new accounts nothing is read.
							if(addNew.Equals(false))
							{
								getAccountsValue = GetAccountInformation(getAccountsValue, row.AccountID);
							}
							// The fallback kind is PRINT for MFP with Spilit, COPY for MFP with
							// Total, and PRINT otherwise. For updates the mode and count copy the
							// matching current values, CopyTotal or TotalPrint.
							if(accountModel.IsMFP && deviceInfoValue.BalancePattern == balancePatterns.Spilit)
							{
								value[n].limit.limit_setting = new RESTRICTION_SETTING_ENTRY[1];
								value[n].limit.limit_setting[0] = new RESTRICTION_SETTING_ENTRY();
								value[n].limit.limit_setting[0].kind = COUNTER_KIND_TYPE.PRINT;
								// New accounts get mode NONE and the entry's default count.
								if(addNew.Equals(true))
								{
									value[n].limit.limit_setting[0].mode = LIMIT_TYPE.NONE;
								}
								else
								{
									// A current limit that matches none of these cases leaves the
									// entry's default mode.
									switch(getAccountsValue.BalLimitValue.BalLim_CopyTotal)
									{
										case balanceLimits.CounterLimit:
											value[n].limit.limit_setting[0].mode = LIMIT_TYPE.RESTRICTION_COUNT;
											break;
										case balanceLimits.RejectUsage:
											value[n].limit.limit_setting[0].mode = LIMIT_TYPE.RESTRICTION_STOP;
											break;
										case balanceLimits.OFF:
											value[n].limit.limit_setting[0].mode = LIMIT_TYPE.NONE;
											break;
									}
									value[n].limit.limit_setting[0].count = (uint)getAccountsValue.BalItemValue.BalItem_CopyTotal;
								}
							}
							else if(accountModel.IsMFP && deviceInfoValue.BalancePattern == balancePatterns.Total)
							{
								value[n].limit.limit_setting = new RESTRICTION_SETTING_ENTRY[1];
								value[n].limit.limit_setting[0] = new RESTRICTION_SETTING_ENTRY();
								value[n].limit.limit_setting[0].kind = COUNTER_KIND_TYPE.COPY;

								if(addNew.Equals(true))
								{
									value[n].limit.limit_setting[0].mode = LIMIT_TYPE.NONE;
								}
								else
								{
									switch(getAccountsValue.BalLimitValue.BalLim_TotalPrint)
									{
										case balanceLimits.CounterLimit:
											value[n].limit.limit_setting[0].mode = LIMIT_TYPE.RESTRICTION_COUNT;
											break;
										case balanceLimits.RejectUsage:
											value[n].limit.limit_setting[0].mode = LIMIT_TYPE.RESTRICTION_STOP;
											break;
										case balanceLimits.OFF:
											value[n].limit.limit_setting[0].mode = LIMIT_TYPE.NONE;
											break;
									}
									value[n].limit.limit_setting[0].count = (uint)getAccountsValue.BalItemValue.BalItem_TotalPrint;
								}
							}
							else
							{
								value[n].limit.limit_setting = new RESTRICTION_SETTING_ENTRY[1];
								value[n].limit.limit_setting[0] = new RESTRICTION_SETTING_ENTRY();
								value[n].limit.limit_setting[0].kind = COUNTER_KIND_TYPE.PRINT;
								if(addNew.Equals(true))
								{
									value[n].limit.limit_setting[0].mode = LIMIT_TYPE.NONE;
								}
								else
								{
									switch(getAccountsValue.BalLimitValue.BalLim_CopyTotal)
									{
										case balanceLimits.CounterLimit:
											value[n].limit.limit_setting[0].mode = LIMIT_TYPE.RESTRICTION_COUNT;
											break;
										case balanceLimits.RejectUsage:
											value[n].limit.limit_setting[0].mode = LIMIT_TYPE.RESTRICTION_STOP;
											break;
										case balanceLimits.OFF:
											value[n].limit.limit_setting[0].mode = LIMIT_TYPE.NONE;
											break;
									}
									value[n].limit.limit_setting[0].count = (uint)getAccountsValue.BalItemValue.BalItem_CopyTotal;
								}
							}
						}

						else
						{
							// Creates exactly limitNum entries; count then advances once per limit
							// filled and ends at limitNum when the conditions match the counting
							// pass.
							for(int i=0; i<limitNum; i++)
							{
								value[n].limit.limit_setting[i] = new RESTRICTION_SETTING_ENTRY();
							}

							int count = 0;

							if(row.BalLimitValue.BalLim_PrinterFullColor != balanceLimits.Unknown)
							{
								if(deviceInfoValue.BalancePattern == balancePatterns.Spilit || !accountMdoel.IsMFP)
								{
									value[n].limit.limit_setting[count].kind = COUNTER_KIND_TYPE.PRINTER_FULLCOLOR;
									// A balance item of -1 is sent as the device's CountLimit_Max.
									// Example: with CountLimit_Max 9999, -1 sends 9999 and 150
									// sends 150. The same rule applies to every limit below.
									if(row.BalItemValue.BalItem_PrinterColor == -1)
									{
										value[n].limit.limit_setting[count].count = (uint)deviceInfoValue.CountLimit_Max;
									}
									else
									{
										value[n].limit.limit_setting[count].count = (uint)row.BalItemValue.BalItem_PrinterColor;
									}
									// Unknown was filtered out above; the three known modes map to
									// the device's limit types.
									switch(row.BalLimitValue.BalLim_PrinterFullColor)
									{
										case balanceLimits.CounterLimit:
											value[n].limit.limit_setting[count].mode = LIMIT_TYPE.RESTRICTION_COUNT;
											break;
										case balanceLimits.RejectUsage:
											value[n].limit.limit_setting[count].mode = LIMIT_TYPE.RESTRICTION_STOP;
											break;
										case balanceLimits.OFF:
											value[n].limit.limit_setting[count].mode = LIMIT_TYPE.NONE;
											break;
									}
									count ++;
								}
							}
							// Fills the next free slot; the order of these blocks matches the
							// counting pass.
							if(row.BalLimitValue.BalLim_FaxSend != balanceLimits.Unknown && deviceInfoValue.FaxPortNum > 0)
							{
								value[n].limit.limit_setting[count].kind = COUNTER_KIND_TYPE.FACE_SEND;
								if(row.BalItemValue.BalItem_FaxSend == -1)
								{
									value[n].limit.limit_setting[count].count = (uint)deviceInfoValue.CountLimit_Max;
								}
								else
								{
									value[n].limit.limit_setting[count].count = (uint)row.BalItemValue.BalItem_FaxSend;
								}
								switch(row.BalLimitValue.BalLim_FaxSend)
								{
									case balanceLimits.CounterLimit:
										value[n].limit.limit_setting[count].mode = LIMIT_TYPE.RESTRICTION_COUNT;
										break;
									case balanceLimits.RejectUsage:
										value[n].limit.limit_setting[count].mode = LIMIT_TYPE.RESTRICTION_STOP;
										break;
									case balanceLimits.OFF:
										value[n].limit.limit_setting[count].mode = LIMIT_TYPE.NONE;
										break;
								}
								count ++;
							}
							if(row.BalLimitValue.BalLim_CopyFullColor != balanceLimits.Unknown && deviceInfoValue.BalancePattern == balancePatterns.Spilit)
							{
								value[n].limit.limit_setting[count].kind = COUNTER_KIND_TYPE.PRINT_FULLCOLOR;
								if(row.BalItemValue.BalItem_CopyFullColor == -1)
								{
									value[n].limit.limit_setting[count].count = (uint)deviceInfoValue.CountLimit_Max;
								}
								else
								{
									value[n].limit.limit_setting[count].count = (uint)row.BalItemValue.BalItem_CopyFullColor;
								}
								switch(row.BalLimitValue.BalLim_CopyFullColor)
								{
									case balanceLimits.CounterLimit:
										value[n].limit.limit_setting[count].mode = LIMIT_TYPE.RESTRICTION_COUNT;
										break;
									case balanceLimits.RejectUsage:
										value[n].limit.limit_setting[count].mode = LIMIT_TYPE.RESTRICTION_STOP;
										break;
									case balanceLimits.OFF:
										value[n].limit.limit_setting[count].mode = LIMIT_TYPE.NONE;
										break;
								}
								count ++;
							}
							if(row.BalLimitValue.BalLim_CopyMonoColor != balanceLimits.Unknown && deviceInfoValue.BalancePattern == balancePatterns.Spilit)
							{
								value[n].limit.limit_setting[count].kind = COUNTER_KIND_TYPE.PRINT_MONOCROME;
								if(row.BalItemValue.BalItem_CopyMonoColor == -1)
								{
									value[n].limit.limit_setting[count].count = (uint)deviceInfoValue.CountLimit_Max;
								}
								else
								{
									value[n].limit.limit_setting[count].count = (uint)row.BalItemValue.BalItem_CopyMonoColor;
								}
								switch(row.BalLimitValue.BalLim_CopyMonoColor)
								{
									case balanceLimits.CounterLimit:
										value[n].limit.limit_setting[count].mode = LIMIT_TYPE.RESTRICTION_COUNT;
										break;
									case balanceLimits.RejectUsage:
										value[n].limit.limit_setting[count].mode = LIMIT_TYPE.RESTRICTION_STOP;
										break;
									case balanceLimits.OFF:
										value[n].limit.limit_setting[count].mode = LIMIT_TYPE.NONE;
										break;
								}
								count ++;
							}
							if(row.BalLimitValue.BalLim_ScanOther != balanceLimits.Unknown && accountMdoel.IsMFP)
							{
								value[n].limit.limit_setting[count].kind = COUNTER_KIND_TYPE.SCAN;
								if(row.BalItemValue.BalItem_ScanOther == -1)
								{
									value[n].limit.limit_setting[count].count = (uint)deviceInfoValue.CountLimit_Max;
								}
								else
								{
									value[n].limit.limit_setting[count].count = (uint)row.BalItemValue.BalItem_ScanOther;
								}
								switch(row.BalLimitValue.BalLim_ScanOther)
								{
									case balanceLimits.CounterLimit:
										value[n].limit.limit_setting[count].mode = LIMIT_TYPE.RESTRICTION_COUNT;
										break;
									case balanceLimits.RejectUsage:
										value[n].limit.limit_setting[count].mode = LIMIT_TYPE.RESTRICTION_STOP;
										break;
									case balanceLimits.OFF:
										value[n].limit.limit_setting[count].mode = LIMIT_TYPE.NONE;
										break;
								}
								count ++;
							}
							if(row.BalLimitValue.BalLim_CopyTotal != balanceLimits.Unknown && deviceInfoValue.BalancePattern == balancePatterns.Spilit)
							{
								// CopyTotal is sent as kind PRINT, following the crossed naming in
								// AccountInformationConfig.
								value[n].limit.limit_setting[count].kind = COUNTER_KIND_TYPE.PRINT;
								if(row.BalItemValue.BalItem_CopyTotal == -1)
								{
									value[n].limit.limit_setting[count].count = (uint)deviceInfoValue.CountLimit_Max;
								}
								else
								{
									value[n].limit.limit_setting[count].count = (uint)row.BalItemValue.BalItem_CopyTotal;
								}
								switch(row.BalLimitValue.BalLim_CopyTotal)
								{
									case balanceLimits.CounterLimit:
										value[n].limit.limit_setting[count].mode = LIMIT_TYPE.RESTRICTION_COUNT;
										break;
									case balanceLimits.RejectUsage:
										value[n].limit.limit_setting[count].mode = LIMIT_TYPE.RESTRICTION_STOP;
										break;
									case balanceLimits.OFF:
										value[n].limit.limit_setting[count].mode = LIMIT_TYPE.NONE;
										break;
								}
								count ++;
							}
							if(row.BalLimitValue.BalLim_TotalFullColorPrint != balanceLimits.Unknown && deviceInfoValue.BalancePattern == balancePatterns.Total)
							{
								// TotalFullColorPrint is sent as COPY_FULLCOLOR; the three Total
								// limits appear only under the Total pattern.
								value[n].limit.limit_setting[count].kind = COUNTER_KIND_TYPE.COPY_FULLCOLOR;
								if(row.BalItemValue.BalItem_TotalFullColorPrint == -1)
								{
									value[n].limit.limit_setting[count].count = (uint)deviceInfoValue.CountLimit_Max;
								}
								else
								{
									value[n].limit.limit_setting[count].count = (uint)row.BalItemValue.BalItem_TotalFullColorPrint;
								}
								switch(row.BalLimitValue.BalLim_TotalFullColorPrint)
								{
									case balanceLimits.CounterLimit:
										value[n].limit.limit_setting[count].mode = LIMIT_TYPE.RESTRICTION_COUNT;
										break;
									case balanceLimits.RejectUsage:
										value[n].limit.limit_setting[count].mode = LIMIT_TYPE.RESTRICTION_STOP;
										break;
									case balanceLimits.OFF:
										value[n].limit.limit_setting[count].mode = LIMIT_TYPE.NONE;
										break;
								}
								count ++;
							}
							if(row.BalLimitValue.BalLim_TotalMonoColorPrint != balanceLimits.Unknown && deviceInfoValue.BalancePattern == balancePatterns.Total)
							{
								value[n].limit.limit_setting[count].kind = COUNTER_KIND_TYPE.COPY_MONOCROME;
								if(row.BalItemValue.BalItem_TotalMonoColorPrint == -1)
								{
									value[n].limit.limit_setting[count].count = (uint)deviceInfoValue.CountLimit_Max;
								}
								else
								{
									value[n].limit.limit_setting[count].count = (uint)row.BalItemValue.BalItem_TotalMonoColorPrint;
								}
								switch(row.BalLimitValue.BalLim_TotalMonoColorPrint)
								{
									case balanceLimits.CounterLimit:
										value[n].limit.limit_setting[count].mode = LIMIT_TYPE.RESTRICTION_COUNT;
										break;
									case balanceLimits.RejectUsage:
										value[n].limit.limit_setting[count].mode = LIMIT_TYPE.RESTRICTION_STOP;
										break;
									case balanceLimits.OFF:
										value[n].limit.limit_setting[count].mode = LIMIT_TYPE.NONE;
										break;
								}
								count ++;
							}
							if(row.BalLimitValue.BalLim_TotalPrint != balanceLimits.Unknown && deviceInfoValue.BalancePattern == balancePatterns.Total)
							{
								// TotalPrint is sent as kind COPY.
								value[n].limit.limit_setting[count].kind = COUNTER_KIND_TYPE.COPY;
								if(row.BalItemValue.BalItem_TotalPrint == -1)
								{
									value[n].limit.limit_setting[count].count = (uint)deviceInfoValue.CountLimit_Max;
								}
								else
								{
									value[n].limit.limit_setting[count].count = (uint)row.BalItemValue.BalItem_TotalPrint;
								}
								switch(row.BalLimitValue.BalLim_TotalPrint)
								{
									case balanceLimits.CounterLimit:
										value[n].limit.limit_setting[count].mode = LIMIT_TYPE.RESTRICTION_COUNT;
										break;
									case balanceLimits.RejectUsage:
										value[n].limit.limit_setting[count].mode = LIMIT_TYPE.RESTRICTION_STOP;
										break;
									case balanceLimits.OFF:
										value[n].limit.limit_setting[count].mode = LIMIT_TYPE.NONE;
										break;
								}
								count ++;
							}
							if(row.BalLimitValue.BalLim_PrinterTotal != balanceLimits.Unknown)
							{
								if(deviceInfoValue.BalancePattern == balancePatterns.Spilit || !accountMdoel.IsMFP)
								{
									// PrinterTotal is sent as PRINTER and always fills the last
									// slot when present.
									value[n].limit.limit_setting[count].kind = COUNTER_KIND_TYPE.PRINTER;
									if(row.BalItemValue.BalItem_PrinterTotal == -1)
									{
										value[n].limit.limit_setting[count].count = (uint)deviceInfoValue.CountLimit_Max;
									}
									else
									{
										value[n].limit.limit_setting[count].count = (uint)row.BalItemValue.BalItem_PrinterTotal;
									}
									switch(row.BalLimitValue.BalLim_PrinterTotal)
									{
										case balanceLimits.CounterLimit:
											value[n].limit.limit_setting[count].mode = LIMIT_TYPE.RESTRICTION_COUNT;
											break;
										case balanceLimits.RejectUsage:
											value[n].limit.limit_setting[count].mode = LIMIT_TYPE.RESTRICTION_STOP;
											break;
										case balanceLimits.OFF:
											value[n].limit.limit_setting[count].mode = LIMIT_TYPE.NONE;
											break;
									}
									count ++;
								}
							}
						}
						
					}

					else if(accountModel.IsMFP && deviceInfoValue.BalancePattern == balancePatterns.Spilit)
					{
						// The row has no balance values and the model is an MFP with Spilit: one
						// PRINT limit is sent. For updates its mode and count come from the
						// device, read into the caller's row object itself.
						value[n].limit.limit_setting = new RESTRICTION_SETTING_ENTRY[1];
						value[n].limit.limit_setting[0] = new RESTRICTION_SETTING_ENTRY();
						value[n].limit.limit_setting[0].kind = COUNTER_KIND_TYPE.PRINT;

                        AccountsValue rowValue = new AccountsValue(row.AccountID);
                        if (addNew.Equals(false))
                        {
                            // Passing row rather than rowValue means the device's values overwrite
                            // the caller's AccountsValue.
                            rowValue = GetAccountInformation(row, row.AccountID);
                            switch (rowValue.BalLimitValue.BalLim_CopyTotal)
                            {
                                case balanceLimits.CounterLimit:
                                    value[n].limit.limit_setting[0].mode = LIMIT_TYPE.RESTRICTION_COUNT;
                                    break;
                                case balanceLimits.RejectUsage:
                                    value[n].limit.limit_setting[0].mode = LIMIT_TYPE.RESTRICTION_STOP;
                                    break;
                                case balanceLimits.OFF:
                                    value[n].limit.limit_setting[0].mode = LIMIT_TYPE.NONE;
                                    break;
                            }
                            value[n].limit.limit_setting[0].count = (uint)rowValue.BalItemValue.BalItem_CopyTotal;
                        }
                        else
                        {
                            // New accounts send mode NONE with the default count.
                            value[n].limit.limit_setting[0].mode = LIMIT_TYPE.NONE;
                        }
                    }

                    else if(accountModel.IsMFP && deviceInfoValue.BalancePattern == balancePatterns.Total)
					{
						// No balance values on an MFP with Total: the single limit uses kind COPY
						// and the current TotalPrint values.
						value[n].limit.limit_setting = new RESTRICTION_SETTING_ENTRY[1];
						value[n].limit.limit_setting[0] = new RESTRICTION_SETTING_ENTRY();
						value[n].limit.limit_setting[0].kind = COUNTER_KIND_TYPE.COPY;
						
						AccountsValue rowValue = new AccountsValue(row.AccountID);
						if(addNew.Equals(false))
						{
							rowValue = GetAccountInformation(row, row.AccountID);
							switch(rowValue.BalLimitValue.BalLim_TotalPrint)
							{
								case balanceLimits.CounterLimit:
									value[n].limit.limit_setting[0].mode = LIMIT_TYPE.RESTRICTION_COUNT;
									break;
								case balanceLimits.RejectUsage:
									value[n].limit.limit_setting[0].mode = LIMIT_TYPE.RESTRICTION_STOP;
									break;
								case balanceLimits.OFF:
									value[n].limit.limit_setting[0].mode = LIMIT_TYPE.NONE;
									break;
							}
							value[n].limit.limit_setting[0].count = (uint)rowValue.BalItemValue.BalItem_TotalPrint;
						}
						else
						{
							value[n].limit.limit_setting[0].mode = LIMIT_TYPE.NONE;
						}
					}
					else
					{
						// No balance values on a non-MFP model, or on an MFP with neither pattern:
						// one PRINT limit with the current CopyTotal values.
						value[n].limit.limit_setting = new RESTRICTION_SETTING_ENTRY[1];
						value[n].limit.limit_setting[0] = new RESTRICTION_SETTING_ENTRY();
						value[n].limit.limit_setting[0].kind = COUNTER_KIND_TYPE.PRINT;

                        AccountsValue rowValue = new AccountsValue(row.AccountID);
                        if (addNew.Equals(false))
                        {
                            rowValue = GetAccountInformation(row, row.AccountID);
                            switch (rowValue.BalLimitValue.BalLim_CopyTotal)
                            {
                                case balanceLimits.CounterLimit:
                                    value[n].limit.limit_setting[0].mode = LIMIT_TYPE.RESTRICTION_COUNT;
                                    break;
                                case balanceLimits.RejectUsage:
                                    value[n].limit.limit_setting[0].mode = LIMIT_TYPE.RESTRICTION_STOP;
                                    break;
                                case balanceLimits.OFF:
                                    value[n].limit.limit_setting[0].mode = LIMIT_TYPE.NONE;
                                    break;
                            }
                            value[n].limit.limit_setting[0].count = (uint)rowValue.BalItemValue.BalItem_CopyTotal;
                        }
                        else
                        {
                            value[n].limit.limit_setting[0].mode = LIMIT_TYPE.NONE;
                        }
                    }
                    // Advances the output slot, so value keeps the input order.
                    n++;
					
				} //foreach(AccountsValue row in accounts)

			}
			catch(Exception e)
			{
                Log.ErrorFormat("BRAVALIAAccountController.CreateSetData.Exceprion.Message: {0}", e.Message);
                Log.ErrorFormat("BRAVALIAAccountController.CreateSetData.Exceprion.StackTrace: {0}", e.StackTrace);
                // An inner AccountControllerException, such as exc_nosuch_account from
                // GetAccountInformation, passes through; other failures become exc_timeout.
                if ((e is Exceptions.AccountControllerException))
                {
                    throw e;
                }
                else
                {
                    throw new AccountOperatorException("exc_timeout");
                }
            }  //try
			
			return value;
		}

		public AccountsValue GetCounters(AccountsValue value)
		{
			//Get Counter.
			Log.Debug("BRAVALIAAccountController.GetCounters: Get getResponse.");
            // Reads every counter of value.AccountID with one get_counter call, copies each
            // reported kind into value, then derives totals. In the sums -1 means not reported: a
            // total is built only from parts that are not -1 and stays untouched when no part is
            // reported. The list cache is reset first.
            this.accountListCache = null;
            var request = new get_counterRequest();
            // AccountID is used as is; in GetAccount and GetAccountList it already holds the
            // device's own code from the response entry.
            request.code = value.AccountID;
            var getResponse = this.service.get_counter(request);

            if (getResponse.result != RESULT_CODE_TYPE.NORMAL)
            {
                switch (getResponse.result)
                {
                    case RESULT_CODE_TYPE.NOSUCH_ACCOUNT:
                        Log.ErrorFormat("BRAVALIAAccountController.EditAccount: update_accountResponse.result == {0}", getResponse.result.ToString());
                        throw new AccountOperatorException("exc_nosuch_account");
                    default:
                        Log.ErrorFormat("BRAVALIAAccountController.EditAccount: update_accountResponse.result == {0}", getResponse.result.ToString());
                        throw new AccountOperatorException("exc_unexpected");
                }
            }

            // Kinds not listed in the switch are ignored, and each listed kind overwrites one
            // field, so a repeated kind keeps the last count.
            foreach (var copyCount in getResponse.counter)
			{
				switch(copyCount.kind)
				{
					// As in AccountInformationConfig the names are crossed: COPY fills
					// Count_TotalPrint and PRINT_FULLCOLOR fills Count_CopyFullColor.
					case COUNTER_KIND_TYPE.COPY:
						value.Count_TotalPrint = (int)copyCount.count;
						break;
					case COUNTER_KIND_TYPE.COPY_FULLCOLOR:
						value.Count_TotalFullColorPrint = (int)copyCount.count;
						break;
					case COUNTER_KIND_TYPE.PRINT_FULLCOLOR:
						value.Count_CopyFullColor = (int)copyCount.count;
						break;
					case COUNTER_KIND_TYPE.PRINT_FULLCOLOR1:
						value.Count_CopyFullColor1 = (int)copyCount.count;
						break;
					case COUNTER_KIND_TYPE.PRINT_FULLCOLOR2:
						value.Count_CopyFullColor2 = (int)copyCount.count;
						break;
					case COUNTER_KIND_TYPE.PRINT_FULLCOLOR3:
						value.Count_CopyFullColor3 = (int)copyCount.count;
						break;
					case COUNTER_KIND_TYPE.PRINT_MONOCROME:
						value.Count_CopyMonoColor = (int)copyCount.count;
						break;
					case COUNTER_KIND_TYPE.PRINT_BLACKWHITE:
						value.Count_CopyBlackWhite = (int)copyCount.count;
						break;
					case COUNTER_KIND_TYPE.PRINTER_FULLCOLOR:
						value.Count_PrinterFullColor = (int)copyCount.count;
						break;
					case COUNTER_KIND_TYPE.PRINTER_FULLCOLOR1:
						value.Count_PrinterFullColor1 = (int)copyCount.count;
						break;
					case COUNTER_KIND_TYPE.PRINTER_FULLCOLOR2:
						value.Count_PrinterFullColor2 = (int)copyCount.count;
						break;
					case COUNTER_KIND_TYPE.PRINTER_FULLCOLOR3:
						value.Count_PrinterFullColor3 = (int)copyCount.count;
						break;
					case COUNTER_KIND_TYPE.PRINTER_BLACKWHITE:
						value.Count_PrinterBlackWhite = (int)copyCount.count;
						break;
					case COUNTER_KIND_TYPE.SCAN_COPY:
						value.Count_ScanCopy = (int)copyCount.count;
						break;
					case COUNTER_KIND_TYPE.SCAN_FAX:
						value.Count_ScanFax = (int)copyCount.count;
						break;
					case COUNTER_KIND_TYPE.SCAN:
						value.Count_ScanOther = (int)copyCount.count;
						break;
					case COUNTER_KIND_TYPE.FACE_SEND:
						value.Count_FaxSend = (int)copyCount.count;
						break;
					case COUNTER_KIND_TYPE.FACE_RECV_PRINT:
						value.Count_FaxReceivePrint = (int)copyCount.count;
						break;
                    case COUNTER_KIND_TYPE.PRINT_DUPLEX:
						value.Count_Duplex = (int)copyCount.count;
                        break;
                    case COUNTER_KIND_TYPE.PRINT_SIMPLEX:
						value.Count_Simplex = (int)copyCount.count;
                        break;
                    case COUNTER_KIND_TYPE.PRINT_NUP_NONE:
						value.Count_NupNone = (int)copyCount.count;
                        break;
                    case COUNTER_KIND_TYPE.PRINT_NUP_2UP:
						value.Count_NupTwoInOne = (int)copyCount.count;
                        break;
                    case COUNTER_KIND_TYPE.PRINT_NUP_4UP:
						value.Count_NupFourInOne = (int)copyCount.count;
                        break;

                    case COUNTER_KIND_TYPE.PRINT_MEDIA1:
						value.Count_Media1 = (int)copyCount.count;
						break;
					case COUNTER_KIND_TYPE.PRINT_MEDIA2:
						value.Count_Media2 = (int)copyCount.count;
						break;
					case COUNTER_KIND_TYPE.PRINT_MEDIA3:
						value.Count_Media3 = (int)copyCount.count;
						break;
					case COUNTER_KIND_TYPE.PRINT_MEDIA4:
						value.Count_Media4 = (int)copyCount.count;
						break;
					case COUNTER_KIND_TYPE.PRINT_MEDIA5:
						value.Count_Media5 = (int)copyCount.count;
						break;
					case COUNTER_KIND_TYPE.PRINT_MEDIAOTHER:
						value.Count_MediaOther = (int)copyCount.count;
						break;
					// FACE_SEND_TIME is stored as FaxSendTime, not as a page count.
					case COUNTER_KIND_TYPE.FACE_SEND_TIME:
						value.FaxSendTime = (int)copyCount.count;
						break;
				}
			}

			// The printer total is recomputed whenever either part is reported. Example: full
			// color 120 and black-white -1 give 120; 120 and 30 give 150.
			if(value.Count_PrinterFullColor != -1 || value.Count_PrinterBlackWhite != -1)
			{
				value.Count_PrinterTotal = 0;

				if(value.Count_PrinterFullColor != -1)
				{
					value.Count_PrinterTotal += value.Count_PrinterFullColor;
				}

				if(value.Count_PrinterBlackWhite != -1)
				{
					value.Count_PrinterTotal += value.Count_PrinterBlackWhite;
				}
			}

			// The copy total is summed the same way from the full color, mono and black-white
			// parts.
			if(value.Count_CopyFullColor != -1 || value.Count_CopyMonoColor != -1 || value.Count_CopyBlackWhite != -1)
			{
				value.Count_CopyTotal = 0;

				if(value.Count_CopyFullColor != -1)
				{
					value.Count_CopyTotal += value.Count_CopyFullColor;
				}

				if(value.Count_CopyMonoColor != -1)
				{
					value.Count_CopyTotal += value.Count_CopyMonoColor;
					// When mono copy is reported, TotalMonoColorPrint is overwritten with it,
					// whatever value the device sent for it.
					value.Count_TotalMonoColorPrint = 0;
					value.Count_TotalMonoColorPrint = value.Count_CopyMonoColor;
				}

				if(value.Count_CopyBlackWhite != -1)
				{
					value.Count_CopyTotal += value.Count_CopyBlackWhite;
				}
			}

			// The combined full color total is derived only when the device did not report
			// COPY_FULLCOLOR itself. Example: copy 40 and printer 60 give 100.
			if(value.Count_TotalFullColorPrint == -1)
			{
				if(value.Count_CopyFullColor != -1 || value.Count_PrinterFullColor != -1)
				{
					value.Count_TotalFullColorPrint = 0;
					if(value.Count_CopyFullColor != -1)
					{
						value.Count_TotalFullColorPrint += value.Count_CopyFullColor;
					}
					if(value.Count_PrinterFullColor != -1)
					{
						value.Count_TotalFullColorPrint += value.Count_PrinterFullColor;
					}
				}
			}

			// The numbered full color totals 1 to 3 follow the same rule, each from its matching
			// copy and printer counters.
			if(value.Count_TotalFullColor1 == -1)
			{
				if(value.Count_CopyFullColor1 != -1 || value.Count_PrinterFullColor1 != -1)
				{
					value.Count_TotalFullColor1 = 0;
					if(value.Count_CopyFullColor1 != -1)
					{
						value.Count_TotalFullColor1 += value.Count_CopyFullColor1;
					}
					if(value.Count_PrinterFullColor1 != -1)
					{
						value.Count_TotalFullColor1 += value.Count_PrinterFullColor1;
					}
				}
			}

			if(value.Count_TotalFullColor2 == -1)
			{
				if(value.Count_CopyFullColor2 != -1 || value.Count_PrinterFullColor2 != -1)
				{
					value.Count_TotalFullColor2 = 0;
					if(value.Count_CopyFullColor2 != -1)
					{
						value.Count_TotalFullColor2 += value.Count_CopyFullColor2;
					}
					if(value.Count_PrinterFullColor2 != -1)
					{
						value.Count_TotalFullColor2 += value.Count_PrinterFullColor2;
					}
				}
			}

			if(value.Count_TotalFullColor3 == -1)
			{
				if(value.Count_CopyFullColor3 != -1 || value.Count_PrinterFullColor3 != -1)
				{
					value.Count_TotalFullColor3 = 0;
					if(value.Count_CopyFullColor3 != -1)
					{
						value.Count_TotalFullColor3 += value.Count_CopyFullColor3;
					}
					if(value.Count_PrinterFullColor3 != -1)
					{
						value.Count_TotalFullColor3 += value.Count_PrinterFullColor3;
					}
				}
			}

			// When COPY was not reported, the grand total is the printer total plus the copy
			// total; for example 300 and 200 give 500. It relies on the two totals computed above.
			if(value.Count_TotalPrint == -1)
			{
				if(value.Count_PrinterTotal != -1 || value.Count_CopyTotal != -1)
				{
					value.Count_TotalPrint = 0;
					if(value.Count_PrinterTotal != -1)
					{
						value.Count_TotalPrint += value.Count_PrinterTotal;
					}
					if(value.Count_CopyTotal != -1)
					{
						value.Count_TotalPrint += value.Count_CopyTotal;
					}
				}
			}

			// The scan total starts at 0 only when some part is reported; when none is, every
			// addition below is skipped and it stays -1.
			if(value.Count_ScanTotal == -1)
			{
				if(value.Count_ScanCopy != -1 || value.Count_ScanFax != -1 || value.Count_ScanOther != -1)
				{
					value.Count_ScanTotal = 0;
				}
				if(value.Count_ScanCopy != -1)
				{
					value.Count_ScanTotal += value.Count_ScanCopy;
				}
				if(value.Count_ScanFax != -1)
				{
					value.Count_ScanTotal += value.Count_ScanFax;
				}
				if(value.Count_ScanOther != -1)
				{
					value.Count_ScanTotal += value.Count_ScanOther;
				}
			}

			// The black-white total is recomputed from the printer and copy black-white counts
			// whenever either is reported.
			if(value.Count_PrinterBlackWhite != -1 || value.Count_CopyBlackWhite != -1)
			{
				value.Count_TotalBlackWhite = 0;
				if(value.Count_PrinterBlackWhite != -1)
				{
					value.Count_TotalBlackWhite += value.Count_PrinterBlackWhite;
				}
				if(value.Count_CopyBlackWhite != -1)
				{
					value.Count_TotalBlackWhite += value.Count_CopyBlackWhite;
				}
			}

			return value;
		}
		#endregion
	} //class BRAVALIAAccountController
}
