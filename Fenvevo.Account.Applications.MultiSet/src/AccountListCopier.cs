/*
 * Copies an account list from a source device, an XML or CSV file, or a newly created empty list
 * to one or more target devices and, optionally, a target XML or CSV file. Setting a source loads
 * data on a LoadingWindow worker thread into two shared collections: deviceAccountsTable holds ID,
 * name and sub name per account, and accounts holds counter values, joined by AccountID. Copy runs
 * StartCopy, which starts one SetDataToDevice thread per target device, plus one file writer
 * thread when a target file is set; all of them report through a single progress sender passed in
 * a Hashtable. Support checks are cached and recomputed only after a setter marks them stale. The
 * IMapper members expose the Account type's columns and titles, and GetMappedContent adds the
 * "Type" column by which parseCSV and ReadFromCSV recognise mapped content.
 */
#region Using Directives

using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml;

using ICSharpCode.Core;
using Fenvevo.Core.Services.Messaging;
using Fenvevo.Device.Applications.CommonDeviceProperties;
using Fenvevo.Device.Applications.CommonMultiSet.Copiers;
using Fenvevo.Device.Controllers.DeviceController;
using Fenvevo.Device.Services.DeviceConnection;
using Fenvevo.Device.Services.DeviceConnection.ValueObjects;
using Fenvevo.Account.Applications.AccountInfo;
using Fenvevo.Account.Applications.AccountInfo.AddRemove;
using Fenvevo.Account.Applications.DeviceAccounts.Gui;
using Fenvevo.Account.Controllers.AccountController;
using Fenvevo.Account.Controllers.AccountController.Exceptions;
using Fenvevo.Account.Controllers.AccountController.ModelHandling;
using Fenvevo.Account.Controllers.AccountController.ValueObjects;
using Fenvevo.Account.Data.AccountInfoData;
using Fenvevo.Account.Services.AccountInfoPolling;
using Fenvevo.Account.Services.AccountInfoPolling.Api;

#endregion

namespace Fenvevo.Account.Applications.MultiSet.Copiers
{
	public class AccountListCopier : AccountBaseCopier, IAddableSettingsCopier, IAccountCountersReset, IMapper
	{
		private const string name = @"AccountList";
		private const string sourceFileFilter = @"MSXmlCsvAlsupportedFilter";

		/// <summary>
		/// Cached result of IsSupportedSource; it is valid only while isCheckSource is false.
		/// </summary>
		private bool isSupportedBySource;
		private bool isSupportedByDestination;
		private string sourceDeviceID;
		private string sourceFilePath;
		private string targetModelName;
		private List<string> targetDeviceIDs;
		private string targetFilePath;
		/// <summary>
		/// isCheckSource and isCheckTarget mark the cached support results as stale. They start
		/// true, and every source or destination setter sets them again, so the next property read
		/// recomputes the result.
		/// </summary>
		private bool isCheckSource;
		private bool isCheckTarget;
		private bool deletePreviousSettings;
		private bool resetAccountCounters;
		private bool isSourceCommunicationFaild;
		private IAccountController sourceDeviceAccountController;
		/// <summary>
		/// Account identity rows (DEVICE_ID, ACCOUNT_ID, ACCOUNT_NAME, ACCOUNT_SUBNAME) filled by
		/// the source readers. Its rows decide which accounts are written, and its row count sizes
		/// every progress share.
		/// </summary>
		private AccountInfoDataSet.ACC_COUNTERSDataTable deviceAccountsTable;
		/// <summary>
		/// Counter values per account, kept beside deviceAccountsTable and joined to it by
		/// AccountID string equality; a table row with no matching account is written without
		/// counters.
		/// </summary>
		private List<Account.Data.AccountInfoData.Account> accounts;
		/// <summary>
		/// Parsed XML shared by CheckSourceFile, which loads the source into it, and WriteToXml,
		/// whose CreateDocument replaces it with the output document.
		/// </summary>
		private XmlDocument document;
		private List<string> invisibleprop = new List<string>();
		/// <summary>
		/// Column names and order for written CSV files, and the columns ReadFromCSV looks for in a
		/// source header; the counter names must match the Account field names.
		/// </summary>
		private string[] acclstColumnIds = new string[]
			{
				"AccountID", "AccountName", "AccountSubName", "PrintTotalR", "PrintFullColorR", "PrintSingleColorR",
				"CopyTotalR", "CopyFullColorR", "CopySinglecolorR", "ScanTotalR", "ScanOtherR", "FAXTransmissionR",
				"FAXTransmissionPortR"
			};
		/// <summary>
		/// Header names that a CSV source must contain; RequiredProperties hands out a copy.
		/// </summary>
		private List<string> reqColumnIds = new List<string>(new string[] {"AccountID", "AccountName"});
		/// <summary>
		/// Root element name written by CreateBaseElement and required by IsCorrectFileType,
		/// CheckSourceFile and ReadFromXml.
		/// </summary>
		private const string XML_MAIN_SECTION = @"DeviceAccountsList_v5_2";
		private const string XML_ACCOUNT_VALUE = @"AccountValue";
		/// <summary>
		/// Attribute that carries each value in the XML layout, both when writing and when reading.
		/// </summary>
		private const string XML_VALUE = @"value";
		/// <summary>
		/// Header cell that marks CSV content as mapped. It lifts parseCSV's numeric id check and
		/// turns ReadFromCSV's row errors into a FormatMappingException instead of false.
		/// </summary>
		private const string XML_MAPPING_TYPE_IDENTIFY = @"Type";
		private const string XML_ACCOUNT_ID = @"AccountID";
		private const string XML_ACCOUNT_NAME = @"AccountName";
		private const string XML_ACCOUNT_SUB_NAME = @"AccountSubName";
		/// <summary>
		/// These counter names are also used as field names on the Account type through reflection,
		/// so each must equal a public field name there.
		/// </summary>
		private const string XML_PRINT_TOTAL = @"PrintTotalR";
		private const string XML_PRINT_FULL_COLOR = @"PrintFullColorR";
		private const string XML_PRINT_SINGLE_COLOR = @"PrintSingleColorR";
		private const string XML_COPY_TOTAL = @"CopyTotalR";
		private const string XML_COPY_FULL_COLOR = @"CopyFullColorR";
		private const string XML_COPY_SINGLE_COLOR = @"CopySinglecolorR";
		private const string XML_SCAN_TOTAL = @"ScanTotalR";
		private const string XML_SCAN_OTHER = @"ScanOtherR";
		private const string XML_FAX_TRANSMISSION = @"FAXTransmissionR";
		private const string XML_FAX_TRANSMISSION_PORT = @"FAXTransmissionPortR";
		private const string XML_TOTAL_COUNTER=@"TotalCounter";

		/// <summary>
		/// Path of the XML schema relative to the executing assembly's folder; it starts with a
		/// backslash so that it can be appended directly to the folder path.
		/// </summary>
		private const string SCHEMA_FILE_NAME = @"\XmlSchemas\AccountListXMLSchema.xsd";

		/// <summary>
		/// Both support checks start stale so the first property read computes them, and the target
		/// device list starts empty rather than null.
		/// </summary>
		public AccountListCopier()
		{
			isCheckSource = true;
			isCheckTarget = true;
			isSourceCommunicationFaild = false;
			targetDeviceIDs = new List<string>();
		}

		/// <summary>
		/// Name of the copier.
		/// </summary>
		public override string Name
		{
			get { return name; }
		}

		/// <summary>
		/// Filter string for the file dialog in the source view
		/// </summary>
		public override string SourceFileFilter
		{
			get { return sourceFileFilter; }
		}

		/// <summary>
		/// Filter string for the file dialog in the destination view
		/// </summary>
		public override string DestinationFileFilter
		{
			// Two filter pairs, XML first and CSV second, joined with | in the file dialog filter
			// format; the extension chosen later decides whether StartCopy runs WriteToXml or
			// WriteToCsv.
			get
			{
				return ResourceService.GetString("xml_file_filter") + @"|*.xml|" +
				       ResourceService.GetString("csv_file_filter") + @"|*.csv";
			}
		}

		/// <summary>
		/// Checks if the chosen source device or file is supported by this copier.
		/// </summary>
		public override bool IsSupportedBySource
		{
			// Recomputes only when a setter has marked the source stale; otherwise returns the
			// cached value.
			get
			{
				if (isCheckSource)
					IsSupportedSource();

				return isSupportedBySource;
			}
		}

		/// <summary>
		/// isSupportedAsSource
		/// </summary>
		/// <param name="deviceId"></param>
		/// <returns></returns>
		public override bool IsSupportedAsSourceDevice(string deviceId)
		{
			// Decides from the device's stored properties in AccountInfo whether its account list
			// can be read: MANAGE must be exactly "1", and the model found by
			// AccountController.GetDeviceModel decides the rest. Any exception on the way gives
			// false.
			try
			{
				var isManage = AccountInfo.AccountInfo.Instance.GetPropertyById(deviceId, "MANAGE");

				// A missing or different MANAGE value returns false before any model lookup.
				if (isManage == null || isManage != "1")
					return false;

				var model = AccountInfo.AccountInfo.Instance.GetPropertyById(deviceId, "MODEL_NAME");
				var baseModel = AccountInfo.AccountInfo.Instance.GetPropertyById(deviceId, "BASE_MODEL_NAME");

				// A non-null BASE_MODEL_NAME replaces MODEL_NAME, so a device that reports both is
				// judged by its base model.
				if (baseModel != null)
					model = baseModel;

				var accountModel = AccountController.GetDeviceModel(model);

				if (accountModel != null)
				{
					// Unknown gives false, and Previous defers to the model's CanBeSource flag.
					// Fiona1, Fiona2, MP2345, MP78910 and Shodan are accepted, and any other value
					// falls to default and gives false.
					switch (accountModel.DeviceGeneration)
					{
						case AccountModel.DeviceGenerations.Unknown:
							return false;

						case AccountModel.DeviceGenerations.Previous:
							return accountModel.CanBeSource;

						case AccountModel.DeviceGenerations.Fiona1:
						case AccountModel.DeviceGenerations.Fiona2:
						case AccountModel.DeviceGenerations.MP2345:
						case AccountModel.DeviceGenerations.MP78910:
                        case AccountModel.DeviceGenerations.Shodan:
                            return true;

						default:
							return false;
					}
				}
				else
				{
					// With no known model, the answer comes from MANAGE again, converted with
					// Convert.ToBoolean. An empty value gives false, and a value the conversion
					// rejects ends in the catch below, which also gives false.
					var isManage2 = AccountInfo.AccountInfo.Instance.GetPropertyById(deviceId, "MANAGE");

					return !String.IsNullOrEmpty(isManage2) && Convert.ToBoolean(isManage2);
				}
			}
			catch (Exception)
			{
				return false;
			}
		}

		/// <summary>
		/// Checks if the chosen target devices or file is supported by this copier.
		/// </summary>
		public override bool IsSupportedByDestination
		{
			// Recomputed lazily like IsSupportedBySource, only after a destination setter has
			// marked it stale.
			get
			{
				if (isCheckTarget)
					IsSupportedDestination();

				return isSupportedByDestination;
			}
		}

		/// <summary>
		/// Checks if after we'll copy account list we need to reset all account counters
		/// </summary>
		public bool ResetAccountCounters
		{
			get { return resetAccountCounters; }
			set { resetAccountCounters = value; }
		}

		/// <summary>
		/// Checks if after we'll copy account list we need to delete all accounts before it.
		/// </summary>
		public bool DeletePreviousSettings
		{
			get { return deletePreviousSettings; }
			set { deletePreviousSettings = value; }
		}

		public override void ViewAndEdit()
		{
			// Creates an empty table and list only when data is missing and neither a source file
			// nor a source device is set. With a source set, whatever was loaded is kept as is.
			if ((deviceAccountsTable == null || accounts == null) &&
			    (String.IsNullOrEmpty(sourceFilePath) && String.IsNullOrEmpty(sourceDeviceID)))
			{
				CoperUtilites.WriteDebugLog(@"MultiSet: AccountListCopier: Creates new controller");
				deviceAccountsTable = new AccountInfoDataSet.ACC_COUNTERSDataTable();
				accounts = new List<Account.Data.AccountInfoData.Account>();
			}

			var displayName = AccountInfo.AccountInfo.Instance.GetPropertyById(sourceDeviceID, "DISPLAY_NAME");
			var ip = AccountInfo.AccountInfo.Instance.GetPropertyById(sourceDeviceID, "IP_ADDRESS");
			var model = AccountInfo.AccountInfo.Instance.GetPropertyById(sourceDeviceID, "MODEL_NAME");
			var hostName = AccountInfo.AccountInfo.Instance.GetPropertyById(sourceDeviceID, "HOST_NAME");

			// The single device row for the dialog is built from the source device's display name,
			// IP address and host name.
			var deviceContents = new List<DeviceContent>();
			deviceContents.Add(new DeviceContent(false, sourceDeviceID, displayName, ip, hostName));

			var uiobject = new UIController(null, deviceContents);

			var uiCaption = String.Empty;
			// The caption names the source: "Newly Created" when neither a path nor a device is
			// set, the template file path when only a file is set, and the model with its IP when
			// a device is set.
			if (String.IsNullOrEmpty(sourceFilePath) && String.IsNullOrEmpty(sourceDeviceID))
			{
				uiCaption = LocalizeManager.GetLocalized("Newly Created");
			}
			else if (String.IsNullOrEmpty(sourceDeviceID))
			{
				uiCaption = String.Format(LocalizeManager.GetLocalized("From Template File ({0})"), sourceFilePath);
			}
			else
			{
				uiCaption = String.Format(LocalizeManager.GetLocalized("From Device {0} ({1})"), model, ip);
			}
			// The dialog receives the copier's own table and list objects, together with the
			// target model name set by SetDestinationType.
			var dialog = new DeviceAccounts.Gui.DeviceAccounts(uiobject, targetModelName, deviceAccountsTable, uiCaption, accounts);
			dialog.ShowDialog();

		}

		/// <summary>
		/// Sets sourceDeviceId to source device id
		/// </summary>
		/// <param name="deviceId">Source device dialog</param>
		public override void SetSourceDevice(string deviceId)
		{
			// Choosing a device clears any file source and loaded table and marks the source check
			// stale; an empty id stops here with no data loaded.
			sourceDeviceID = deviceId;
			sourceFilePath = String.Empty;
			isCheckSource = true;
			sourceDeviceAccountController = null;
			deviceAccountsTable = null;

			if (String.IsNullOrEmpty(deviceId))
				return;

			// The loading window runs SourceDeviceAuthentication on its own thread, and ShowDialog
			// blocks until that thread closes the window or the user cancels. The thread either
			// fills the table and list or leaves the table null, and the check below turns a null
			// table or a cancel into SourceCommunicationException.
			LoadingWindow lw = new LoadingWindow();
			lw.ProcessTread = new Thread(SourceDeviceAuthentication);
			lw.Text = LocalizeManager.GetLocalized("loading");
			lw.SetHeaderText(LocalizeManager.GetLocalized("connectingToDevice"));
			CoperUtilites.SetProgressStandardColumns(lw);
			lw.SetProgressType(ProgressBarStyle.Blocks);
			lw.IsCloseOnCancel(true);
			lw.ShowDialog();

			/*
			 * Exception will be throwed if it catch  at thread and dialog is closed.
			 * It means that user pressed CANCEL buttot and in trying access to lost variable which was changed in exception thread
			 */
			if (deviceAccountsTable == null || lw.IsCanceled)
				throw new SourceCommunicationException();
		}

		/// <summary>
		/// Sets source file name and path.
		/// </summary>
		/// <param name="fileName">Source file dialog</param>
		public override void SetSourceFile(string fileName)
		{
			try
			{
				// Choosing a file clears the device source and marks the source check stale.
				// Unlike SetSourceDevice, it keeps deviceAccountsTable until a reader thread
				// replaces it; an empty name stops here.
				sourceFilePath = fileName;
				sourceDeviceID = String.Empty;
				isCheckSource = true;
				sourceDeviceAccountController = null;

				if (String.IsNullOrEmpty(fileName))
					return;

				using (LoadingWindow lw = new LoadingWindow())
				{
					// The extension, compared in lower case, picks the checker thread: .xml runs
					// CheckSourceFile and .csv runs CheckSourceFileCsv.
					switch (Path.GetExtension(fileName).ToLower())
					{
						case ".xml":
							lw.ProcessTread = new Thread(CheckSourceFile);
							break;
						case ".csv":
							lw.ProcessTread = new Thread(CheckSourceFileCsv);
							break;
					}
					lw.Text = LocalizeManager.GetLocalized("loading");
					lw.SetHeaderText(LocalizeManager.GetLocalized("validetingSourceFile"));

					CoperUtilites.SetProgressFileColumns(lw);
					lw.SetProgressType(ProgressBarStyle.Marquee);
					lw.IsCloseOnCancel(true);

					CoperUtilites.WriteDebugLog(@"MultiSet: AccountListCopier: SetSourceFile: Start validate file thread.");
					lw.ShowDialog();
					CoperUtilites.WriteDebugLog(@"MultiSet: AccountListCopier: SetSourceFile: End validate file thread.");
					
					// The checker reports through lw.Result. A Boolean false, or a cancel, becomes
					// SourceCommunicationException, which the catch below passes on to the caller;
					// a null or true Result passes.
					if (lw != null)
					if ((lw.Result != null && lw.Result is Boolean && !(Boolean)lw.Result) || lw.IsCanceled)
						throw new SourceCommunicationException();
					
					// A FormatMappingException result, set by ReadFromCSV when a mapped CSV had
					// errors, does not fail the load. It only shows an information message, called
					// through InvokeMethod when the window needs it.
					if (lw != null)
					if (lw.Result != null && lw.Result is FormatMappingException)
					{
						if (lw.InvokeRequired)
						{
							lw.InvokeMethod(new ShowChecksumWarningDelegate(ShowChecksumWarning));
						}
						else
						{
							ShowChecksumWarning();
						}
					}
				}
				
			}
			catch (SourceCommunicationException)
			{
				// Clears the source controller and throws a new SourceCommunicationException to
				// the caller.
				sourceDeviceAccountController = null;
				throw new SourceCommunicationException();
			}
		}

		/// <summary>
		/// Shown after a mapped CSV source loaded with errors; it informs the user and does not
		/// stop the load.
		/// </summary>
		private static void ShowChecksumWarning()
		{
			MessageBox.Show(LocalizeManager.GetLocalized("msNotAllFeaturesInFile"), LocalizeManager.GetLocalized("tool_multiset_prop"), MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		public override bool IsCorrectFileType(string fileName)
		{
			// Parses the whole file as XML and returns true only when the root element is named
			// DeviceAccountsList_v5_2. A parse error, an unreadable file or a CSV file is logged
			// and gives false.
			try
			{
				CoperUtilites.WriteDebugLog(@"MultiSet: AccountListCopier: IsCorrectFileType: Started: " + fileName);
				var newDocument = new XmlDocument();
				// With XmlResolver set to null, external resources that the file refers to are not
				// fetched while it loads.
				newDocument.XmlResolver = null;
				using (FileStream file = new FileStream(fileName, FileMode.Open, FileAccess.Read))
				{
					newDocument.Load(file);
				}

				XmlElement elem = newDocument.DocumentElement;
				if (elem != null)
				{
					CoperUtilites.WriteDebugLog(@"MultiSet: AccountListCopier: IsCorrectFileType: rootName: " + elem.Name);
					if (elem.Name == XML_MAIN_SECTION)
						return true;
				}
			}
			catch (Exception exception)
			{
				CoperUtilites.WriteDebugLog(@"MultiSet: AccountListCopier: IsCorrectFileType: Ex.Nessage: " + exception.Message);
				CoperUtilites.WriteDebugLog(@"MultiSet: AccountListCopier: IsCorrectFileType: Ex.StackTrace: " +
				                            exception.StackTrace);
			}
			return false;
		}

		/// <summary>
		/// Stores the model name that ViewAndEdit's dialog receives and marks the destination check
		/// stale.
		/// </summary>
		public override void SetDestinationType(string modelName)
		{
			targetModelName = modelName;
			isCheckTarget = true;
		}

		/// <summary>
		/// Clears all destination devices that are currently stored in copier.
		/// </summary>
		public override void ClearDestinationDevices()
		{
			// Any change to the target list marks the destination check stale, so the next
			// IsSupportedByDestination read recomputes it.
			targetDeviceIDs.Clear();
			isCheckTarget = true;
		}

		/// <summary>
		/// Adds a destination device by its device id. May be called multiple times to add multiple destinations.
		/// </summary>
		/// <param name="devieceId">Destination dialog</param>
		public override void AddDestinationDevice(string devieceId)
		{
			// Ids are appended as given. A duplicate stays in the list, and StartCopy then starts
			// a separate write thread for each entry.
			targetDeviceIDs.Add(devieceId);
			isCheckTarget = true;
		}

		/// <summary>
		/// Sets destination device.
		/// </summary>
		/// <param name="deviceIds">List of destination devices</param>
		public override void SetDestinationDevices(IEnumerable<string> deviceIds)
		{
			// Replaces the field with a new list filled from deviceIds, so later changes to the
			// caller's collection do not reach the copier.
			targetDeviceIDs = new List<string>();
			foreach (var deviceId in deviceIds)
				targetDeviceIDs.Add(deviceId);

			isCheckTarget = true;
		}

		/// <summary>
		/// Sets target file description.
		/// </summary>
		/// <param name="fileName">Target file dialog.</param>
		public override void SetDestinationFile(string fileName)
		{
			targetFilePath = fileName;
			isCheckTarget = true;
		}

		/// <summary>
		/// Starts pushing the settings.
		/// </summary>
		public override void Copy()
		{
			// Runs StartCopy on the loading window's thread and blocks in ShowDialog until it
			// ends. Device targets use the standard device progress columns, a target file
			// switches to the file columns, and details are enabled so per-device results can be
			// opened.
			LoadingWindow lw = null;
			lw = new LoadingWindow();
			lw.ProcessTread = new Thread(StartCopy);
			lw.Text = LocalizeManager.GetLocalized("tool_multiset_prop");
			lw.SetHeaderText(LocalizeManager.GetLocalized("initializing"));
			if (String.IsNullOrEmpty(targetFilePath))
				CoperUtilites.SetProgressStandardColumns(lw);
			else
				CoperUtilites.SetProgressFileColumns(lw);
			lw.SetProgressType(ProgressBarStyle.Blocks);
			lw.IsCloseOnCancel(true);
			lw.EnanleDetails = true;
			lw.ShowDialog();
		}

		/// <summary>
		/// Implementation of the PreCopy event. Is evoked before the actual pushing. Not yet implemented.
		/// </summary>
		public override void PreCopy()
		{

		}

		private void IsSupportedSource()
		{
			// Recomputes isSupportedBySource and clears the stale flag. Any source file counts as
			// supported, a device is checked with IsSupportedAsSourceDevice, and having no source
			// at all is supported, so a list created in ViewAndEdit is accepted.
			isCheckSource = false;
			if (!String.IsNullOrEmpty(sourceFilePath))
			{
				isSupportedBySource = true;
				return;
			}

			if (!String.IsNullOrEmpty(sourceDeviceID))
			{
				isSupportedBySource = IsSupportedAsSourceDevice(sourceDeviceID);
			}
			else
			{
				isSupportedBySource = true;
			}
		}

		private void IsSupportedDestination()
		{
			// Only the first target device decides support for the whole list: with ids A and B,
			// only A is checked. An empty list gives false even when a target file is set.
			isCheckTarget = false;
			if (targetDeviceIDs.Count != 0)
			{
				isSupportedByDestination = IsSupportedAsDestinationDevice(targetDeviceIDs[0]);
			}
			else
			{
				isSupportedByDestination = false;
			}
		}

		private bool IsSupportedAsDestinationDevice(string deviceId)
		{
			// Follows the same rules as IsSupportedAsSourceDevice, except that a Previous
			// generation model uses CanBeDestination instead of CanBeSource.
			try
			{
				var isManage = AccountInfo.AccountInfo.Instance.GetPropertyById(deviceId, "MANAGE");

				if (isManage == null || isManage != "1")
					return false;

				var model = AccountInfo.AccountInfo.Instance.GetPropertyById(deviceId, "MODEL_NAME");
				var baseModel = AccountInfo.AccountInfo.Instance.GetPropertyById(deviceId, "BASE_MODEL_NAME");

				if (baseModel != null)
					model = baseModel;

				var accountModel = AccountController.GetDeviceModel(model);

				if (accountModel != null)
				{
					switch (accountModel.DeviceGeneration)
					{
						case AccountModel.DeviceGenerations.Unknown:
							return false;

						case AccountModel.DeviceGenerations.Previous:
							return accountModel.CanBeDestination;

						case AccountModel.DeviceGenerations.Fiona1:
						case AccountModel.DeviceGenerations.Fiona2:
						case AccountModel.DeviceGenerations.MP2345:
						case AccountModel.DeviceGenerations.MP78910:
                        case AccountModel.DeviceGenerations.Shodan:
                            return true;

						default:
							return false;
					}
				}
				else
				{
					var isManage2 = AccountInfo.AccountInfo.Instance.GetPropertyById(deviceId, "MANAGE");

					return !String.IsNullOrEmpty(isManage2) && Convert.ToBoolean(isManage2);
				}
			}
			catch (Exception)
			{
				return false;
			}
		}

		private AccountsValue RequestUser()
		{
			// Shows the login dialog modally and returns an AccountsValue built from the entered
			// login on OK, or null for any other dialog result.
			LoginDialog loginDialog = new LoginDialog();
			loginDialog.HeaderText = LocalizeManager.GetLocalized("loginUserWindowCaption");
			DialogResult dr = loginDialog.ShowDialog();
			if (dr == DialogResult.OK)
			{
				return new AccountsValue(loginDialog.Login);
			}
			return null;
		}

		private void SourceDeviceAuthentication(Object threadData)
		{
			// Worker body for SetSourceDevice: it resets the failure flag, shows a connecting
			// header and runs GetDataFromDevice. On cancel it drops the controller and the table
			// so that SetSourceDevice throws; otherwise it marks the thread finished and closes
			// the window.
			isSourceCommunicationFaild = false;
			IProgressSender progressSender = null;
			if (threadData != null)
			{
				progressSender = (IProgressSender) ((Hashtable) threadData)[@"progress-sender"];
				progressSender.SetHeaderText(LocalizeManager.GetLocalized("connectingToDevice"));
				progressSender.SetProgressType(ProgressBarStyle.Marquee);
			}
			GetDataFromDevice(threadData);
			if (progressSender.IsCanceled)
			{
				isSourceCommunicationFaild = true;
				sourceDeviceAccountController = null;
				deviceAccountsTable = null;
				progressSender.CloseProgress();
				return;
			}

			progressSender.ThreadFinished();
			progressSender.CloseProgress();
			
		}

		private void GetDataFromDevice(Object threadData)
		{
			// Reads the source device's account list from AccountInfoMemoryDB, not over a device
			// connection. Counters go into accounts, and the rows for the device go into a fresh
			// deviceAccountsTable. A failed read with a progress sender present, or a cancel
			// noticed after reading, sets the table to null.
			IProgressSender progressSender = null;
			if (threadData != null)
			{
				progressSender = (IProgressSender) ((Hashtable) threadData)[@"progress-sender"];
				progressSender.SetHeaderText(LocalizeManager.GetLocalized("readingAccountList"));
			}

			if (progressSender != null)
			{
				if (progressSender.IsCanceled)
				{
					progressSender.CloseProgress();
					return;
				}
				progressSender.SetHeaderText(LocalizeManager.GetLocalized("readingAccountList"));
				progressSender.SetProgressType(ProgressBarStyle.Marquee);
				CoperUtilites.WriteErrorLog(@"MultiSet: AccountListCopier: " +
				                            String.Format(
					                            LocalizeManager.GetLocalized("connectedToDevice"),
					                            CoperUtilites.GetDeviceInformation(sourceDeviceID)));
				progressSender.IncrementProgress();
			}

			try
			{
				// The AccountsCounters list becomes the shared accounts list that GetListToSet,
				// WriteToCsv and CreateBaseElement later match by AccountID.
				AccountingDevice deviceAccounts = AccountInfoMemoryDB.GetDeviceAccountObject(sourceDeviceID, false, false);
				accounts = deviceAccounts.AccountsCounters;

				DataTable tempRes = AccountInfoMemoryDB.GetDeviceCounters(sourceDeviceID);

				deviceAccountsTable = new AccountInfoDataSet.ACC_COUNTERSDataTable();

				// Only rows whose DEVICE_ID equals the source id are copied, and only their ID,
				// name and sub name; counter columns are not taken from this table.
				foreach (AccountInfoDataSet.ACC_COUNTERSRow row in tempRes.Rows)
				{
					if (row.DEVICE_ID == sourceDeviceID)
					{
						try
						{
							// int.Parse throws for IDs that are not whole numbers, and the catch
							// skips that row. An ID of "12" is kept, while "A12" or an empty ID is
							// dropped.
							int.Parse(row.ACCOUNT_ID);
						}
						catch
						{
							continue;
						}
						var dbRow = (AccountInfoDataSet.ACC_COUNTERSRow) deviceAccountsTable.NewRow();
						dbRow.DEVICE_ID = row.DEVICE_ID;
						dbRow.ACCOUNT_ID = row.ACCOUNT_ID;
						dbRow.ACCOUNT_NAME = row.ACCOUNT_NAME;
						dbRow.ACCOUNT_SUBNAME = row.ACCOUNT_SUBNAME;
						deviceAccountsTable.Rows.Add(dbRow);
					}
				}
			}
			catch (Exception exception)
			{
				// On a read failure, unless the user already canceled, the error is logged and
				// added to the details, the table is cleared and the details pane opens before the
				// thread is marked finished.
				if (!Equals(progressSender, null))
				{
					if (progressSender.IsCanceled)
					{
						progressSender.CloseProgress();
						return;
					}

					progressSender.SetHeaderText(LocalizeManager.GetLocalized("error"));
					progressSender.SetProgressType(ProgressBarStyle.Blocks);
					CoperUtilites.WriteErrorLog(@"MultiSet: AccountListCopier: " +
					                            String.Format(
						                            LocalizeManager.GetLocalized("cantReadAccountList"),
						                            CoperUtilites.GetDeviceInformation(sourceDeviceID)));
					CoperUtilites.WriteErrorLog(@"MultiSet: AccountListCopier: " + exception.Message);
					CoperUtilites.WriteErrorLog(@"MultiSet: AccountListCopier: " + exception.StackTrace);
					CoperUtilites.AddExtendedMessage(progressSender, sourceDeviceID,
					                                 LocalizeManager.GetLocalized("cantReadAccountList"),
					                                 LocalizeManager.GetLocalized("Failed"),
					                                 LocalizeManager.GetLocalized("unknownError"),
					                                 ProgressSenderIconList.Error, false);
					progressSender.SetProgressType(ProgressBarStyle.Blocks);
					deviceAccountsTable = null;
					progressSender.OpenDetails();
					progressSender.ThreadFinished();
				}
				return;
			}

			// A cancel noticed after a successful read still discards the table, so
			// SetSourceDevice treats it as a failure.
			if (threadData != null)
			{
				if (progressSender.IsCanceled)
				{
					deviceAccountsTable = null;
					progressSender.SetProgressType(ProgressBarStyle.Blocks);
					progressSender.CloseProgress();
					return;
				}
				progressSender.SetProgressType(ProgressBarStyle.Blocks);
			}
			CoperUtilites.WriteLog(
				@"MultiSet: AccountListCopier: " + LocalizeManager.GetLocalized("readAccountList"));
		}

		private void SetDataToDevice(Object threadData)
		{
			// Writes the loaded list to one target device on its own thread, taking the progress
			// sender and the device id from the Hashtable that StartCopy builds. The order is:
			// admin login check, exclusive access, controller creation and UnlockSecurity, reading
			// the device's current list and balance settings, then deletes, edits and adds, then
			// release and LockSecurity. Failures add a Failed detail line and set the shared
			// Result to false instead of throwing, so one failed device marks the whole copy as
			// failed.
			if (threadData == null)
				return;

			var progressSender = (IProgressSender) ((Hashtable) threadData)[@"progress-sender"];
			var deviceId = (String) ((Hashtable) threadData)[@"device-id"];
			var displayName = AccountInfo.AccountInfo.Instance.GetPropertyById(deviceId, "DISPLAY_NAME");
			var ipAddress = AccountInfo.AccountInfo.Instance.GetPropertyById(deviceId, "IP_ADDRESS");
			var hostName = AccountInfo.AccountInfo.Instance.GetPropertyById(deviceId, "HOST_NAME");
			var model = AccountInfo.AccountInfo.Instance.GetPropertyById(deviceId, "MODEL_NAME");
			var baseModel = AccountInfo.AccountInfo.Instance.GetPropertyById(deviceId, "BASE_MODEL_NAME");

			if (baseModel != null)
				model = baseModel;

			// messageProcessing starts true. Failed controller results, existing accounts reported
			// as duplicates and the outer catch clear it, and at the end it picks between the
			// Success and Failed lines.
			var messageProcessing = true;
			IAccountController accountController = null;

			#region Set data

			progressSender.SetHeaderText(LocalizeManager.GetLocalized("settingData"));

			CoperUtilites.WriteLog(String.Format("MultiSet: AccountListCopier: SetDataToDevice Started: {1}({2}) ",
			                                     deviceId, model, ipAddress));

			CoperUtilites.WriteLog(String.Format("AccountListCopier.SetDataToDevice(): DeletePreviousSettings={0}, ResetAccountCounters={1}) ",
			                                     DeletePreviousSettings,
			                                     ResetAccountCounters));

			#region LOGIN

			if (progressSender.IsCanceled)
				return;

			// The login check runs before exclusive access is taken, so a failed admin login
			// returns with Result false and there is nothing to release.
			if (!CoperUtilites.CheckLoginWithStandardDeviceColumns(progressSender, deviceId,
				                                                       GuiCheckLogin.LoginLevel.Admin))
				{
					progressSender.Result = false;
					return;
				}
			
			#endregion LOGIN

			#region Unlock security and set data

			if (progressSender.IsCanceled)
				return;

			AccessHandle lo = null;
			try
			{
				AccessLevel level = new AccessLevel("Configuring", AccessMode.ReadWrite);

				DeviceConnection deviceConnection = DeviceConnection.Instance;
				// The device is reserved exclusively for writing, and its security is unlocked
				// before any account call. LockSecurity is called again once the writes finish or
				// fail, or GetAccountList or the device settings fail, and any error it throws is
				// ignored.
				lo = deviceConnection.RequestExclusiveAccess(deviceId, level, 0);

				// The controller is built from the primary connection's adaptor parameters and the
				// model (the base model when one is reported), and UnlockSecurity runs before
				// anything else uses it.
				var primaryConnection = deviceConnection.GetPrimaryConnection(deviceId);
				var adaptorParams = primaryConnection.GetAdaptorParams();
				accountController = AccountController.GetController(adaptorParams, model, deviceId);
				accountController.UnlockSecurity();
			}
			catch (Exception exc)
			{
				// If any step above throws, the access handle taken so far is released, but
				// LockSecurity is not called here. A connect error or a controller timeout is
				// reported as a connection failure, and any other exception as an authentication
				// error.
				if (lo != null)
				{
					lo.AccessLevel.StatusMsg = String.Empty;
					DeviceConnection.Instance.ReleaseExclusiveAccess(lo);
				}
				if (progressSender.IsCanceled)
					return;

				progressSender.SetHeaderText(LocalizeManager.GetLocalized("error"));

				var str = LocalizeManager.GetLocalized("authenticationError");
				if (exc is ConnectException ||
					exc is DeviceControllerTimeoutException)
				{
					str = LocalizeManager.GetLocalized("deviceStatusErrorConnectionFailed");
				}

				CoperUtilites.WriteLog(String.Format(LocalizeManager.GetLocalized("cantConnect"),
				                                     CoperUtilites.GetDeviceInformation(deviceId)));

				CoperUtilites.AddExtendedMessage(progressSender, deviceId,
				                                 LocalizeManager.GetLocalized("connectingToDevice"),
				                                 LocalizeManager.GetLocalized("Failed"),
				                                 str,
				                                 ProgressSenderIconList.Error,
				                                 false);
				progressSender.OpenDetails();
				progressSender.Result = false;

				return;
			}
			// From here on, each cancel check releases the access handle before returning, because
			// the device is already reserved; these returns do not call LockSecurity.
			if (progressSender.IsCanceled)
			{
				if (lo != null)
				{
					lo.AccessLevel.StatusMsg = String.Empty;
					DeviceConnection.Instance.ReleaseExclusiveAccess(lo);
				}
				return;
			}
			CoperUtilites.WriteLog(@"MultiSet: AccountListCopier: " + String.Format(
				LocalizeManager.GetLocalized("connectedToDevice"), CoperUtilites.GetDeviceInformation(deviceId)));

			CoperUtilites.AddExtendedMessage(progressSender, deviceId,
			                                 LocalizeManager.GetLocalized("connectingToDevice"),
			                                 LocalizeManager.GetLocalized("Success"), String.Empty,
			                                 ProgressSenderIconList.Check,
			                                 false);

			// The event manager is global, so this handler runs for every LOADING_WINDOW_CANCELED
			// event. When the shared progress sender is canceled, it raises
			// ACCOUNT_CONTROLLER_CANCLE_EVENT tagged with this thread's device id, so with three
			// target devices one cancel raises three events. The finally block removes it.
			GlobalEventHandler cancelHandler = delegate
			                                   	{
			                                   		if (progressSender.IsCanceled)
			                                   		{
			                                   			GlobalEventArgs eventArgs = new GlobalEventArgs(
			                                   				"ACCOUNT_CONTROLLER_CANCLE_EVENT");
			                                   			eventArgs["device_id"] = deviceId;
			                                   			EventManagerFactory.GetEventManager().FireEvent(
			                                   				"ACCOUNT_CONTROLLER_CANCLE_EVENT", this, eventArgs);
			                                   		}
			                                   	};
			EventManagerFactory.GetEventManager().AddHandler("LOADING_WINDOW_CANCELED", cancelHandler);
			// Accounts to add. The list is declared outside the try so that the finally block can
			// still write their names into the memory database after polling.
			var userList = new List<AccountsValue>();
			try
			{
				if (progressSender.IsCanceled)
				{
					if (lo != null)
					{
						lo.AccessLevel.StatusMsg = String.Empty;
						DeviceConnection.Instance.ReleaseExclusiveAccess(lo);
					}
					return;
				}

				AccountsListValue deviceAccountsList;
				try
				{
					CoperUtilites.WriteLog(
						@"MultiSet: AccountListCopier: accountController.GetAccountList()");
					// The device's current list is read first so that each incoming account can be
					// classed as new or already present.
					deviceAccountsList = accountController.GetAccountList();
					CoperUtilites.WriteLog(
						@"MultiSet: AccountListCopier: accountController.GetAccountList(): no exception");
					AccountUtilites.AddLogForAccountsValueList(deviceAccountsList);
				}
				catch (AccountControllerException exc)
				{
					// A failed read releases access, relocks security (ignoring LockSecurity
					// errors) and reports Failed with the controller's message. The finally block
					// still runs and, unless canceled, refreshes the device through polling.
					if (lo != null)
					{
						lo.AccessLevel.StatusMsg = String.Empty;
						DeviceConnection.Instance.ReleaseExclusiveAccess(lo);
					}

					try
					{
						accountController.LockSecurity();
					}
					catch
					{
					}
					CoperUtilites.WriteLog(
						@"MultiSet: AccountListCopier: accountController.GetAccountCodes()");
					CoperUtilites.WriteLog(@"MultiSet: AccountListCopier: " + exc.Message);
					CoperUtilites.WriteLog(@"MultiSet: AccountListCopier: " + exc.StackTrace);
					CoperUtilites.AddExtendedMessage(progressSender, deviceId,
					                                 LocalizeManager.GetLocalized("dateWroteToDevice"),
					                                 LocalizeManager.GetLocalized("Failed"),
					                                 exc.Message,
					                                 ProgressSenderIconList.Error,
					                                 false);

					progressSender.Result = false;
					progressSender.OpenDetails();
					return;
				}

				if (progressSender.IsCanceled)
				{
					if (lo != null)
					{
						lo.AccessLevel.StatusMsg = String.Empty;
						DeviceConnection.Instance.ReleaseExclusiveAccess(lo);
					}
					return;
				}

				// isTotal is true when the device's balance pattern is TOTAL; GetListToSet passes
				// it to AccountUtilites.GetAccountsValue for each account.
				bool isTotal = false;
				AccountsDeviceValue deviceSettings = null;
				try
				{
					deviceSettings = accountController.GetDeviceAccountSettings();
				}
				catch (Exception ex)
				{
					if (lo != null)
					{
						lo.AccessLevel.StatusMsg = String.Empty;
						DeviceConnection.Instance.ReleaseExclusiveAccess(lo);
					}

					try
					{
						accountController.LockSecurity();
					}
					catch
					{
					}
					CoperUtilites.AddExtendedMessage(progressSender, deviceId,
					                                 LocalizeManager.GetLocalized("dateWroteToDevice"),
					                                 LocalizeManager.GetLocalized("Failed"),
					                                 ex.Message,
					                                 ProgressSenderIconList.Error,
					                                 false);

					progressSender.Result = false;
					progressSender.OpenDetails();
					return;
				}

				if (progressSender.IsCanceled)
				{
					if (lo != null)
					{
						lo.AccessLevel.StatusMsg = String.Empty;
						DeviceConnection.Instance.ReleaseExclusiveAccess(lo);
					}
					return;
				}
				// A null settings object is handled like a read failure and reported with the
				// reason UNEXPECTED_RESPONSE.
				if (deviceSettings != null)
				{
					isTotal = deviceSettings.BalancePattern == balancePatterns.TOTAL;
				}
				else
				{
					if (lo != null)
					{
						lo.AccessLevel.StatusMsg = String.Empty;
						DeviceConnection.Instance.ReleaseExclusiveAccess(lo);
					}

					try
					{
						accountController.LockSecurity();
					}
					catch
					{
					}
					CoperUtilites.AddExtendedMessage(progressSender, deviceId,
					                                 LocalizeManager.GetLocalized("dateWroteToDevice"),
					                                 LocalizeManager.GetLocalized("Failed"),
					                                 "UNEXPECTED_RESPONSE",
					                                 ProgressSenderIconList.Error,
					                                 false);

					progressSender.Result = false;
					progressSender.OpenDetails();
					return;
				}

				// GetListToSet turns the shared table and accounts into one AccountsValue per
				// table row using the device's model info; the same modelInfo later supplies the
				// generation and the color flag for ValidateAccountsValueForAdd.
				var modelInfo = accountController.GetModelInfo();
				var newList = GetListToSet(isTotal, modelInfo);
				var accountsToEdit = new List<AccountsValue>();
				var accountsToDelete = new List<AccountsValue>();
				string errorReason = null;
				try
				{
					// With both DeletePreviousSettings and ResetAccountCounters set, every
					// incoming account is added after the device is emptied, so no edit or delete
					// list is built.
					if (DeletePreviousSettings && ResetAccountCounters)
					{
						userList.AddRange(newList);
					}
					else
					{
						// Otherwise, each incoming id already on the device goes to the edit list
						// and the rest to the add list. Example: the device holds 1, 2 and 3 and
						// the source holds 2 and 4, so 2 is to be edited and 4 added.
						foreach (AccountsValue account in newList)
						{
							if (deviceAccountsList.IsUserExists(account.AccountID))
							{
								accountsToEdit.Add(account);
							}
							else
							{
								userList.Add(account);
							}
						}

						// With DeletePreviousSettings alone, device accounts whose id is not in
						// the incoming list (compared ordinally) are deleted; in the example, 1
						// and 3 are removed.
						if (DeletePreviousSettings)
						{
							foreach (AccountsValue deviceAccount in deviceAccountsList.Accounts)
							{
								if (newList.Exists(delegate(AccountsValue account)
								                   {
								                   	return String.CompareOrdinal(account.AccountID,
								                   	                             deviceAccount.AccountID) == 0;
								                   }))
								{
								}
								else
								{
									accountsToDelete.Add(deviceAccount);
								}
							}
						}
					}

					// The delete phase runs when everything is to be removed or when some accounts
					// are to be deleted. It is worth deviceAccountsTable.Rows.Count * 100 progress
					// points, the extra share StartCopy reserves per device when
					// DeletePreviousSettings is set.
					if ((DeletePreviousSettings && ResetAccountCounters) || (accountsToDelete.Count > 0))
					{
						int maximumProg = deviceAccountsTable.Rows.Count * 100;
						int addedProgPoints = 0;
						int accountsToDeleteCount = accountsToDelete.Count;
						GlobalEventHandler deleteProgressHandler = delegate(object senderE, GlobalEventArgs e)
						                                  	{
						                                  		AccountsControllerResult result =
						                                  			e["ACCOUNT_CONTROLLER_RESULT"] as
						                                  			AccountsControllerResult;
						                                  		if (result != null && result.DeviceID.Equals(deviceId) &&
						                                  		    !progressSender.IsCanceled && accountsToDeleteCount != 0)
						                                  		{
						                                  			// Progress per result is scaled to the number of
						                                  			// accounts to delete. With 5 source rows the phase
						                                  			// is worth 500 points, so a result covering 2 of 10
						                                  			// accounts adds 500*2/10 = 100, and a step that
						                                  			// would pass 500 is dropped. In the remove-all case
						                                  			// accountsToDeleteCount is 0, so this handler adds
						                                  			// nothing and the finally block adds the whole 500.
						                                  			int step = maximumProg*result.Count/accountsToDeleteCount;
						                                  			if (addedProgPoints + step <= maximumProg)
						                                  			{
						                                  				addedProgPoints += step;
						                                  				progressSender.IncrementProgress(step);
						                                  			}
						                                  		}
						                                  	};
						EventManagerFactory.GetEventManager().AddHandler(
							"ACCOUNT_CONTROLLER_RESULT", deleteProgressHandler);
						try
						{
							try
							{
								CoperUtilites.WriteLog(
									@"MultiSet: AccountListCopier: accountController.ClearAccounts() Started");
								// In this case, removing all accounts and resetting all counters
								// replaces the per-account deletes.
								if (DeletePreviousSettings && ResetAccountCounters)
								{
									accountController.RemoveAllAccounts();
									accountController.ResetAllAccountCounters();
								}
								else
								{
									accountController.RemoveAccounts(accountsToDelete.ToArray());
								}
								CoperUtilites.WriteLog(
									@"MultiSet: AccountListCopier: accountController.ClearAccounts() Finished successfully");
							}
							catch (Exception exc)
							{
								// A delete failure is only logged. The copy goes on to edits and
								// adds, and the device is not reported as failed because of it.
								CoperUtilites.WriteLog(
									@"MultiSet: AccountListCopier: accountController.ClearAccounts()");
								CoperUtilites.WriteLog(@"MultiSet: AccountListCopier: " + exc.Message);
								CoperUtilites.WriteLog(@"MultiSet: AccountListCopier: " + exc.StackTrace);
							}
						}
						finally
						{
							// Whatever the handler did not add is added here, so the phase
							// contributes its full share even when results are missing or the
							// delete fails.
							int left = maximumProg - addedProgPoints;
							if (left > 0)
								progressSender.IncrementProgress(left);
							EventManagerFactory.GetEventManager().RemoveHandler(
								"ACCOUNT_CONTROLLER_RESULT", deleteProgressHandler);
						}
					}

					// Each controller result for this device adds a detail line: one per account
					// when the result names an account, otherwise one for the whole submission.
					// The DeviceID test ignores results raised by other devices' threads, and
					// nothing is reported once canceled.
					GlobalEventHandler resultHandler = delegate(object senderE, GlobalEventArgs e)
					                                  	{
					                                  		AccountsControllerResult result =
					                                  			e["ACCOUNT_CONTROLLER_RESULT"] as
					                                  			AccountsControllerResult;
					                                  		if (result != null && result.DeviceID.Equals(deviceId) &&
					                                  		    !progressSender.IsCanceled)
					                                  		{
					                                  			if (result.Account != null)
					                                  			{
					                                  				CoperUtilites.AddExtendedMessage(progressSender,
					                                  				                                 result.DeviceID,
					                                  				                                 String.Format(
					                                  				                                 	LocalizeManager.
					                                  				                                 	GetLocalized(
					                                  				                                 		"mes_adding_account_id"),
					                                  				                                 	result.Account.
					                                  				                                 		AccountID),
					                                  				                                 result.Result
					                                  				                                 	? LocalizeManager.
					                                  				                                 	  	GetLocalized(
					                                  				                                 	  		"Success")
					                                  				                                 	: LocalizeManager.
					                                  				                                 	  	GetLocalized(
					                                  				                                 	  		"Failed"),
					                                  				                                 result.Reason,
					                                  				                                 result.Result
					                                  				                                 	? ProgressSenderIconList.
					                                  				                                 	  	Check
					                                  				                                 	: ProgressSenderIconList.
					                                  				                                 	  	Error,
					                                  				                                 false);
					                                  			}
					                                  			else
					                                  			{
					                                  				CoperUtilites.AddExtendedMessage(progressSender,
					                                  				                                 result.DeviceID,
					                                  				                                 LocalizeManager.
					                                  				                                 	GetLocalized(
					                                  				                                 		"Submitting accounts to device"),
					                                  				                                 result.Result
					                                  				                                 	? LocalizeManager.
					                                  				                                 	  	GetLocalized(
					                                  				                                 	  		"Success")
					                                  				                                 	: LocalizeManager.
					                                  				                                 	  	GetLocalized(
					                                  				                                 	  		"Failed"),
					                                  				                                 result.Reason,
					                                  				                                 result.Result
					                                  				                                 	? ProgressSenderIconList.
					                                  				                                 	  	Check
					                                  				                                 	: ProgressSenderIconList.
					                                  				                                 	  	Error,
					                                  				                                 false);
					                                  			}
					                                  			// A failed result marks this device as failed.
					                                  			// Progress grows by 100 points per account the
					                                  			// result covers, so a result for 3 accounts adds
					                                  			// 300.
					                                  			if (!result.Result)
					                                  			{
					                                  				messageProcessing = false;
					                                  			}
					                                  			progressSender.IncrementProgress(result.Count*100);
					                                  		}
					                                  	};
						EventManagerFactory.GetEventManager().AddHandler(
							"ACCOUNT_CONTROLLER_RESULT", resultHandler);
						try
						{
							if (progressSender.IsCanceled)
							{
								if (lo != null)
								{
									lo.AccessLevel.StatusMsg = String.Empty;
									DeviceConnection.Instance.ReleaseExclusiveAccess(lo);
								}
								return;
							}

							// Edits happen only with DeletePreviousSettings. Without it, each
							// incoming account whose id already exists is listed as Failed with
							// the reason exc_already_account, still advances progress by 100, and
							// marks the device as failed.
							if (accountsToEdit.Count > 0)
							{
								CoperUtilites.WriteLog(
									@"MultiSet: AccountListCopier: accountController.accountToEdit()");
								if (!DeletePreviousSettings)
								{
									foreach (var acc in accountsToEdit)
									{
										CoperUtilites.AddExtendedMessage(progressSender, deviceId,
										                                 String.Format(LocalizeManager.
										                                               	GetLocalized(
										                                               		"mes_adding_account_id"),
										                                               acc.AccountID),
										                                 LocalizeManager.GetLocalized("Failed"),
										                                 "exc_already_account", ProgressSenderIconList.Error,
										                                 false);
										progressSender.IncrementProgress(100);
									}
									messageProcessing = false;
								}
								else
								{
									try
									{
										CoperUtilites.WriteLog(
											@"MultiSet: AccountListCopier: accountController.EditAccounts() Started");
										// EditAccounts exceptions are only logged and do not by
										// themselves mark the device as failed.
										accountController.EditAccounts(accountsToEdit.ToArray());
									}
									catch (Exception exc)
									{
										CoperUtilites.WriteLog(
											@"MultiSet: AccountListCopier: accountController.EditAccounts()");
										CoperUtilites.WriteLog(@"MultiSet: AccountListCopier: " + exc.Message);
										CoperUtilites.WriteLog(@"MultiSet: AccountListCopier: " + exc.StackTrace);
									}
								}
							}
							if (progressSender.IsCanceled)
							{
								if (lo != null)
								{
									lo.AccessLevel.StatusMsg = String.Empty;
									DeviceConnection.Instance.ReleaseExclusiveAccess(lo);
								}
								return;
							}

							// Before adding, every new account is normalised by
							// ValidateAccountsValueForAdd for the device's generation and color
							// support. An exception there is ignored but stops normalising the
							// remaining accounts.
							if (userList.Count > 0)
							{
								try
								{
									foreach (var anAccount in userList)
									{
										// MP2345 is the generation used when the model info is
										// null.
										var generation = AccountModel.DeviceGenerations.MP2345;
										if (modelInfo != null)
											generation = modelInfo.DeviceGeneration;

										ValidateAccountsValueForAdd(anAccount, generation, modelInfo.IsColor);
									}
								}
								catch
								{
								}
								CoperUtilites.WriteLog(
									@"MultiSet: AccountListCopier: accountController.AddAccounts()");
								if (progressSender.IsCanceled)
								{
									if (lo != null)
									{
										lo.AccessLevel.StatusMsg = String.Empty;
										DeviceConnection.Instance.ReleaseExclusiveAccess(lo);
									}
									return;
								}
								AccountUtilites.AddLogForAccountsValueList(userList);
								// AddAccounts receives the whole list at once; its exceptions go
								// to the outer catch, which reports the device as failed.
								accountController.AddAccounts(userList.ToArray());
							}
						}
						finally
						{
							EventManagerFactory.GetEventManager().RemoveHandler(
								"ACCOUNT_CONTROLLER_RESULT", resultHandler);
						}
				}
				catch (Exception exc)
				{
					// Any exception from partitioning, deleting or adding lands here. It releases
					// access, relocks security, reports Failed with the localized exception
					// message and marks the device as failed; an AccountControllerException
					// message is also kept in errorReason.
					CoperUtilites.WriteErrorLog("DeviceMultiSet: AccountListCopier: " + exc.Message);
					CoperUtilites.WriteErrorLog("DeviceMultiSet: AccountListCopier: " + exc.StackTrace);
					if (exc is AccountControllerException) errorReason = exc.Message;

					if (lo != null)
					{
						lo.AccessLevel.StatusMsg = String.Empty;
						DeviceConnection.Instance.ReleaseExclusiveAccess(lo);
					}

					try
					{
						accountController.LockSecurity();
					}
					catch
					{
					}

					CoperUtilites.AddExtendedMessage(progressSender, deviceId,
					                                 LocalizeManager.GetLocalized("dateWroteToDevice"),
					                                 LocalizeManager.GetLocalized("Failed"),
					                                 LocalizeManager.GetLocalized(exc.Message),
					                                 ProgressSenderIconList.Error,
					                                 false);
					messageProcessing = false;
					progressSender.Result = false;
					progressSender.OpenDetails();

					return;
				}

				CoperUtilites.WriteLog(@"MultiSet: AccountListCopier: " + String.Format(
					LocalizeManager.GetLocalized("AccountListSet"), CoperUtilites.GetDeviceInformation(deviceId)));
				// After a normal finish, access is released and security relocked before the final
				// status line, and LockSecurity errors are ignored.
				if (lo != null)
				{
					lo.AccessLevel.StatusMsg = String.Empty;
					DeviceConnection.Instance.ReleaseExclusiveAccess(lo);
				}
				try
				{
					accountController.LockSecurity();
				}
				catch
				{
				}
				if (progressSender.IsCanceled)
					return;
				// Success is written only if nothing cleared messageProcessing. Otherwise Failed
				// is written with errorReason or an empty reason, and the details open.
				if (messageProcessing)
				{
					CoperUtilites.AddExtendedMessage(progressSender, deviceId,
					                                 LocalizeManager.GetLocalized("dateWroteToDevice"),
					                                 LocalizeManager.GetLocalized("Success"), String.Empty,
					                                 ProgressSenderIconList.Check, false);
				}
				else
				{
					CoperUtilites.AddExtendedMessage(progressSender, deviceId,
					                                 LocalizeManager.GetLocalized("dateWroteToDevice"),
					                                 LocalizeManager.GetLocalized("Failed"),
					                                 errorReason == null ? String.Empty : errorReason,
					                                 ProgressSenderIconList.Error, false);
					progressSender.OpenDetails();
					progressSender.Result = false;
					return;
				}
				#endregion
			}
			finally
			{
				// Runs on every exit from the try, including the early error returns. It removes
				// the cancel forwarder and, unless canceled, refreshes all account data for this
				// device through AccountPolling. That refresh is worth Rows.Count * 100 progress
				// points, the second share StartCopy reserves per device.
				EventManagerFactory.GetEventManager().RemoveHandler("LOADING_WINDOW_CANCELED", cancelHandler);
				if (!progressSender.IsCanceled)
				{
					int maximum = deviceAccountsTable.Rows.Count * 100;
					int addedPercents = 0;
					int addedPoints = 0;
					GlobalEventHandler pollingHandler = delegate(object senderE, GlobalEventArgs e)
					                                  	{
					                                  		AccountPollingResult result =
					                                  			e["ACCOUNT_POLLING_RESULT"] as AccountPollingResult;
					                                  		if (result != null && result.DeviceID == deviceId)
					                                  		{
					                                  			if (result.Result)
					                                  			{
					                                  				int step = 0;
					                                  				if (result.Progress == 100)
					                                  				{
					                                  					CoperUtilites.AddExtendedMessage(progressSender,
					                                  					                                 deviceId,
					                                  					                                 LocalizeManager.
					                                  					                                 	GetLocalized(
					                                  					                                 		"readingAccountList"),
					                                  					                                 LocalizeManager.
					                                  					                                 	GetLocalized(
					                                  					                                 		"Success"),
					                                  					                                 "",
					                                  					                                 ProgressSenderIconList.
					                                  					                                 	Check, false);
					                                  					// At 100 percent, the rest up to the maximum is
					                                  					// added at once and a Success line for reading the
					                                  					// list is written.
					                                  					step = maximum - addedPoints;
					                                  				}
					                                  				else
					                                  				{
					                                  					// Below 100, the step is the percentage gained since
					                                  					// the last counted report, scaled to the maximum.
					                                  					// With a maximum of 500, a report of 40 adds 200, a
					                                  					// later 60 adds 100, and 100 then adds 500 - 300 =
					                                  					// 200. A step that rounds to 0 leaves addedPercents
					                                  					// unchanged, so small gains accumulate.
					                                  					step =
					                                  						(int) ((double) maximum*(result.Progress - addedPercents)/100);
					                                  					if (step != 0)
					                                  						addedPercents = result.Progress;
					                                  					addedPoints += step;
					                                  				}
					                                  				progressSender.IncrementProgress(step);
					                                  			}
					                                  			else
					                                  			{
					                                  				// A failed poll for this device is reported in the
					                                  				// details and sets Result to false, even after the
					                                  				// write itself succeeded.
					                                  				CoperUtilites.AddExtendedMessage(progressSender,
					                                  				                                 deviceId,
					                                  				                                 LocalizeManager.GetLocalized(
					                                  				                                 	"readingAccountList"),
					                                  				                                 LocalizeManager.GetLocalized(
					                                  				                                 	"Failed"),
					                                  				                                 result.Reason,
					                                  				                                 ProgressSenderIconList.Error,
					                                  				                                 false);
					                                  				messageProcessing = false;
					                                  				progressSender.OpenDetails();
					                                  				progressSender.Result = false;
					                                  			}
					                                  		}
					                                  	};
					EventManagerFactory.GetEventManager().AddHandler("ACCOUNT_POLLING_RESULT", pollingHandler);

					// A cancel during polling is forwarded as ACCOUNT_POLLING_CANCLE_EVENT, which,
					// unlike the controller cancel event, carries no device id.
					GlobalEventHandler pollingCancelHandler = delegate
					                                  	{
					                                  		if (progressSender.IsCanceled)
					                                  		{
					                                  			GlobalEventArgs eventArgs = new GlobalEventArgs(
					                                  				"ACCOUNT_POLLING_CANCLE_EVENT");
					                                  			EventManagerFactory.GetEventManager().FireEvent(
					                                  				"ACCOUNT_POLLING_CANCLE_EVENT", this, eventArgs);
					                                  		}
					                                  	};
					EventManagerFactory.GetEventManager().AddHandler("LOADING_WINDOW_CANCELED", pollingCancelHandler);

					// The handlers are added before this call and removed after it, so only
					// polling results raised while it runs are counted.
					AccountPolling.RefreshDeviceImmediate(deviceId, AccountPolling.AccountPollingProperties.AllData);

					EventManagerFactory.GetEventManager().RemoveHandler("ACCOUNT_POLLING_RESULT", pollingHandler);

					EventManagerFactory.GetEventManager().RemoveHandler("LOADING_WINDOW_CANCELED", pollingCancelHandler);

					try
					{
						//update static data to avoid later refresh, as insert/update don't work for optional values (caption or color)
						var model2 = accountController.GetModelInfo();
						// Only models whose info reports Caption as false get this update. For
						// each added account already present in the memory database, its name and
						// sub name are put into an ACC_COUNTERS entry under the device.
						if (model2 != null && !model2.Caption)
						{
							ObjectE device = new ObjectE(new object[] {deviceId});
							device.TableName = "ACC_DEVICE";
							Account.Data.AccountInfoData.Account account = null;
							foreach (AccountsValue anAccount in userList)
							{
								account = AccountInfoMemoryDB.GetAccountObject(deviceId, anAccount.AccountID);
								if (account != null && account.AccountID != null)
								{
									ObjectE counters = new ObjectE(new object[] {deviceId, anAccount.AccountID});
									counters.Properties.Add("ACCOUNT_NAME", anAccount.AccountName);
									counters.Properties.Add("ACCOUNT_SUBNAME", anAccount.AccountSubName);
									counters.TableName = "ACC_COUNTERS";
									device.InnerObjects.Add(counters);
								}
							}

							// The entry is written only when at least one account matched; errors
							// here are logged and do not change the device's result.
							if (device.InnerObjects.Count > 0)
								AccountInfoMemoryDB.InsertUpdateAccountingEntry(deviceId, device, true);
						}
					}
					catch (Exception exception)
					{
						CoperUtilites.WriteErrorLog("DeviceMultiSet: AccountListCopier: " + exception.Message);
						CoperUtilites.WriteErrorLog("DeviceMultiSet: AccountListCopier: " + exception.StackTrace);
					}
				}
			}
			#endregion
		}

		private void StartCopy(Object threadData)
		{
			// Worker for Copy: it sets the shared Result to true, sizes the progress bar, starts
			// all writer threads in parallel, waits for them and sets the closing header. The
			// writers only ever set Result to false, so true at the end means no target reported a
			// failure.
			IProgressSender progressSender = null;
			if (threadData != null)
			{
				progressSender = (IProgressSender) ((Hashtable) threadData)[@"progress-sender"];
				progressSender.Result = true;
			}

			if (progressSender != null)
			{
				if (progressSender.IsCanceled)
					return;

				progressSender.SendProgress(0);
				// Each device gets Rows.Count * 100 points for adding and the same again for
				// polling, plus a third share for deleting when DeletePreviousSettings is set.
				// Example: 2 devices, 5 rows and deletes on give 2*5*100*3 = 3000. A target file
				// adds one point, and a total of 0 becomes 1.
				var progressMax = targetDeviceIDs.Count*deviceAccountsTable.Rows.Count*100*
				                  (deletePreviousSettings ? 3 : 2);

				if (!String.IsNullOrEmpty(targetFilePath))
					progressMax++;

				if (progressMax == 0)
					progressMax++;

				progressSender.SetProgressMaximum(progressMax);
			}

			var threadCollection = new List<Thread>();

			if (targetDeviceIDs.Count != 0)
			{
				foreach (var deviceId in targetDeviceIDs)
				{
					CoperUtilites.WriteDebugLog(@"MultiSet: AccountListCopier: Start write to device " +
					                            CoperUtilites.GetDeviceInformation(deviceId));
					// One thread per target device, each with its own Hashtable holding the same
					// progress sender and that thread's device id.
					var threadWriteToDevice = new Thread(SetDataToDevice);
					var threadParameters = new Hashtable();
					threadParameters[@"progress-sender"] = ((Hashtable) threadData)[@"progress-sender"];
					threadParameters[@"device-id"] = deviceId;
					threadWriteToDevice.Start(threadParameters);
					threadCollection.Add(threadWriteToDevice);
				}
			}

			Thread threadWriteToFile = null;
			if (!String.IsNullOrEmpty(targetFilePath))
			{
				CoperUtilites.WriteDebugLog(@"MultiSet: AccountListCopier: Start write to file " + targetFilePath);
				// The target file's extension picks WriteToXml or WriteToCsv, and the file thread
				// runs alongside the device threads.
				switch (Path.GetExtension(targetFilePath).ToLower())
				{
					case ".xml":
						threadWriteToFile = new Thread(WriteToXml);
						break;
					case ".csv":
						threadWriteToFile = new Thread(WriteToCsv);
						break;
				}
				var threadParameters = new Hashtable();
				threadParameters[@"progress-sender"] = ((Hashtable) threadData)[@"progress-sender"];
				threadWriteToFile.Start(threadParameters);
			}

			// Device threads are joined in start order and then the file thread, so the closing
			// header is set only after every writer ends.
			foreach (var thread in threadCollection)
			{
				thread.Join();
				CoperUtilites.WriteDebugLog("MultiSet: AccountListCopier: Write to device ends");
			}
			if (threadWriteToFile != null)
			{
				threadWriteToFile.Join();
				CoperUtilites.WriteDebugLog("MultiSet: AccountListCopier: Write to file ends");
			}

			if (progressSender != null)
			{
				// The header names the device when there is exactly one target device, mentions
				// the file when a file is set with zero or several devices, and otherwise says the
				// list went to all devices.
				if (targetDeviceIDs.Count == 1)
				{
					var caption = String.Format(LocalizeManager.GetLocalized("AccountListSet"),
					                            CoperUtilites.GetShortDeviceInformation(targetDeviceIDs[0]));
					progressSender.SetHeaderText(caption);
				}
				else if (!String.IsNullOrEmpty(targetFilePath))
				{
					progressSender.SetHeaderText(LocalizeManager.GetLocalized("accountListSentToFile"));
				}
				else
				{
					progressSender.SetHeaderText(LocalizeManager.GetLocalized("accountListSentToAll"));
				}
				progressSender.SetWindowCaption(LocalizeManager.GetLocalized("tool_multiset_prop"));
				progressSender.ThreadFinished();

				CoperUtilites.WriteDebugLog("MultiSet: AccountListCopier: Copy ends");
			}
		}

		private void WriteToXml(Object threadData)
		{
			// Builds the output document from the shared table and accounts, saves it to
			// targetFilePath and passes the saved file to CoperUtilites.AddChecksum. Only
			// XmlException and IOException are reported as Failed; a cancel after building skips
			// saving without a message.
			if (threadData == null)
				return;

			var progressSender = (IProgressSender) ((Hashtable) threadData)[@"progress-sender"];
			CreateDocument(threadData);
			try
			{
				if (progressSender.IsCanceled)
					return;

				document.Save(targetFilePath);
				CoperUtilites.AddChecksum(targetFilePath);
			}
			catch (XmlException exception)
			{
				CoperUtilites.WriteErrorLog("MultiSet: AccountListCopier: " +
				                            LocalizeManager.GetLocalized("cantCreateFile"));
				CoperUtilites.WriteErrorLog("MultiSet: AccountListCopier: " + exception.Message);
				CoperUtilites.WriteErrorLog("MultiSet: AccountListCopier: " + exception.StackTrace);
				CoperUtilites.AddExtendedMessage(progressSender, targetFilePath,
				                                 LocalizeManager.GetLocalized("CreateFile"),
				                                 LocalizeManager.GetLocalized("Failed"),
				                                 LocalizeManager.GetLocalized("UnknownError"),
				                                 ProgressSenderIconList.Error, true);
				progressSender.OpenDetails();
				progressSender.Result = false;
				return;
			}
			catch (IOException exception)
			{
				CoperUtilites.WriteErrorLog("MultiSet: AccountListCopier: " +
				                            LocalizeManager.GetLocalized("cantCreateFile"));
				CoperUtilites.WriteErrorLog("MultiSet: AccountListCopier: " + exception.Message);
				CoperUtilites.WriteErrorLog("MultiSet: AccountListCopier: " + exception.StackTrace);
				CoperUtilites.AddExtendedMessage(progressSender, targetFilePath,
				                                 LocalizeManager.GetLocalized("CreateFile"),
				                                 LocalizeManager.GetLocalized("Failed"),
				                                 LocalizeManager.GetLocalized("UnknownError"),
				                                 ProgressSenderIconList.Error, true);
				progressSender.OpenDetails();
				progressSender.Result = false;
				return;
			}
			CoperUtilites.AddExtendedMessage(progressSender, targetFilePath,
			                                 LocalizeManager.GetLocalized("dateWroteToFile"),
			                                 LocalizeManager.GetLocalized("Success"), String.Empty,
			                                 ProgressSenderIconList.Check, true);
		}

		private void WriteToCsv(Object threadData)
		{
			// Writes the list as UTF-8 comma-separated text: a header row, then one line per table
			// row. Values are written exactly as held, with no quoting, and only IOException is
			// reported as Failed.
			if (threadData == null)
				return;

			var progressSender = (IProgressSender) ((Hashtable) threadData)[@"progress-sender"];
			const string d = @",";

			#region Write to csv

			try
			{
				var sw = new StreamWriter(targetFilePath, false, Encoding.UTF8);

				// The header holds the thirteen names in acclstColumnIds order, with no trailing
				// comma.
				for (int i = 0; i < acclstColumnIds.Length; i++)
				{
					sw.Write(acclstColumnIds[i]);
					if (i < acclstColumnIds.Length - 1)
					{
						sw.Write(d);
					}
				}
				sw.WriteLine();
				if (progressSender.IsCanceled)
					return;

				foreach (AccountInfoDataSet.ACC_COUNTERSRow deviceAccount in deviceAccountsTable.Rows)
				{
					StringBuilder rowSb = new StringBuilder();
					rowSb.Append(deviceAccount.ACCOUNT_ID + d);
					rowSb.Append(deviceAccount.ACCOUNT_NAME + d);
					try
					{
						// A sub name that cannot be read is logged, and it is written as an
						// empty cell with its separator.
						rowSb.Append(deviceAccount.ACCOUNT_SUBNAME + d);
					}
					catch (Exception exception)
					{
						CoperUtilites.WriteErrorLog(@"MultiSet: WriteToCsv exception is caught: " + exception.Message);
						rowSb.Append(d);
					}

					StringBuilder valSb = new StringBuilder();
					
					// Counters come from the first account with the same id, in header order.
					// Example: id 12, name Sales, an empty sub name and PrintTotalR 500 with the
					// other counters 0 give 12,Sales,,500,0,0,0,0,0,0,0,0,0. A row with no
					// matching account ends after the comma that follows the sub name.
					foreach (var acc in accounts)
						if (acc.AccountID == deviceAccount.ACCOUNT_ID)
						{
							valSb.Append(acc.PrintTotalR + d);
							valSb.Append(acc.PrintFullColorR + d);
							valSb.Append(acc.PrintSingleColorR + d);
							valSb.Append(acc.CopyTotalR + d);
							valSb.Append(acc.CopyFullColorR + d);
							valSb.Append(acc.CopySinglecolorR + d);
							valSb.Append(acc.ScanTotalR + d);
							valSb.Append(acc.ScanOtherR + d);
							valSb.Append(acc.FAXTransmissionR + d);
							valSb.Append(acc.FAXTransmissionPortR);
							break;
						}

					// Progress advances one point per row written.
					progressSender.IncrementProgress();
					sw.Write(rowSb.ToString() + valSb);
					sw.WriteLine();
				}
				sw.Close();
			}
			catch (IOException exception)
			{
				CoperUtilites.WriteErrorLog("MultiSet: AccountListCopier: " +
				                            LocalizeManager.GetLocalized("cantCreateFile"));
				CoperUtilites.WriteErrorLog("MultiSet: AccountListCopier: " + exception.Message);
				CoperUtilites.WriteErrorLog("MultiSet: AccountListCopier: " + exception.StackTrace);
				CoperUtilites.AddExtendedMessage(progressSender, targetFilePath,
				                                 LocalizeManager.GetLocalized("CreateFile"),
				                                 LocalizeManager.GetLocalized("Failed"),
				                                 LocalizeManager.GetLocalized("UnknownError"),
				                                 ProgressSenderIconList.Error, true);
				progressSender.OpenDetails();
				progressSender.Result = false;
				return;
			}
			CoperUtilites.AddExtendedMessage(progressSender, targetFilePath,
			                                 LocalizeManager.GetLocalized("dateWroteToFile"),
			                                 LocalizeManager.GetLocalized("Success"), String.Empty,
			                                 ProgressSenderIconList.Check, true);

			#endregion
		}

		#region IO

		#region READ

		private void ReadFromXml(Object threadData)
		{
			// Streams the validated source XML into a fresh table and list. Nothing is collected
			// until the DeviceAccountsList_v5_2 element is reached; if it never appears, the file
			// is reported as having the wrong format and Result is set to false.
			CoperUtilites.WriteLog(@"MultiSet: AccountListCopier: Read from file starts");
			bool success = false;

			if (threadData == null)
				return;

			var progressSender = (IProgressSender) ((Hashtable) threadData)[@"progress-sender"];

			#region Read from xml

			XmlReader xread = null;
			CoperUtilites.WriteDebugLog(@"MultiSet: AccountListCopier: ReadFromXml: Create " + sourceFilePath);

			try
			{
				// An InvalidOperationException from creating the reader is reported as a wrong
				// format; other exceptions pass up to CheckSourceFile's outer catch.
				xread = System.Xml.XmlReader.Create(sourceFilePath);
			}
			catch (InvalidOperationException)
			{
				CoperUtilites.WriteErrorLog("MultiSet: AccountListCopier: File " + sourceFilePath +
				                            " does not XML file");
				CoperUtilites.AddExtendedMessage(progressSender, sourceFilePath,
				                                 LocalizeManager.GetLocalized("msGetDeviceInformationFromSourceFile"),
				                                 LocalizeManager.GetLocalized("Failed"),
				                                 LocalizeManager.GetLocalized("fileHasWrongFormate"),
				                                 ProgressSenderIconList.Error, true);
				progressSender.OpenDetails();
				progressSender.Result = false;
				return;
			}

			CoperUtilites.WriteDebugLog(@"MultiSet: AccountListCopier: ReadFromXml: start read");
			AccountInfoDataSet.ACC_COUNTERSRow row = null;
			Account.Data.AccountInfoData.Account account = null;

			try
			{
				while (xread.Read())
				{
					// Nodes before the root element are skipped. Reaching the root sets success
					// and replaces deviceAccountsTable and accounts with empty ones.
					if (!success)
					{
						if (xread.LocalName == XML_MAIN_SECTION)
						{
							success = true;
							deviceAccountsTable = new AccountInfoDataSet.ACC_COUNTERSDataTable();
							accounts = new List<Account.Data.AccountInfoData.Account>();
						}
						continue;
					}

					switch (xread.LocalName)
					{
						// An AccountValue start tag opens a new row and account. The next
						// AccountValue node that is not a start tag, its end tag, adds both if an
						// AccountID was read, with DEVICE_ID set to the fixed text "DeviceID".
						case XML_ACCOUNT_VALUE:
							if (deviceAccountsTable == null)
								continue;

							if (xread.IsStartElement())
							{
								row = (AccountInfoDataSet.ACC_COUNTERSRow) deviceAccountsTable.NewRow();
								account = new Account.Data.AccountInfoData.Account();
								continue;
							}

							if (row.ACCOUNT_ID == null)
								continue;

							row.DEVICE_ID = "DeviceID";
							deviceAccountsTable.Rows.Add(row);
							accounts.Add(account);
							break;

						// Identity values are read from the element's value attribute, in the form
						// AddElement writes, and set on both the row and the account.
						case XML_ACCOUNT_ID:
							if (account == null || row == null)
								continue;

							var localName = xread.LocalName;
							var assistatingValue = xread.GetAttribute(XML_VALUE);
							row.ACCOUNT_ID = assistatingValue;
							account.AccountID = assistatingValue;
							break;
						case XML_ACCOUNT_NAME:
							if (account == null || row == null)
								continue;

							localName = xread.LocalName;
							assistatingValue = xread.GetAttribute(XML_VALUE);
							row.ACCOUNT_NAME = assistatingValue;
							account.AccountName = assistatingValue;
							break;
						case XML_ACCOUNT_SUB_NAME:
							if (account == null || row == null)
								continue;

							localName = xread.LocalName;
							assistatingValue = xread.GetAttribute(XML_VALUE);
							row.ACCOUNT_SUBNAME = assistatingValue;
							account.AccountSubName = assistatingValue;
							break;
						case XML_PRINT_TOTAL:
						case XML_PRINT_FULL_COLOR:
						case XML_PRINT_SINGLE_COLOR:
						case XML_COPY_TOTAL:
						case XML_COPY_FULL_COLOR:
						case XML_COPY_SINGLE_COLOR:
						case XML_SCAN_TOTAL:
						case XML_SCAN_OTHER:
						case XML_FAX_TRANSMISSION:
						case XML_FAX_TRANSMISSION_PORT:
							// Counter elements are stored by reflection into the Account field
							// whose name equals the element name. Account must therefore keep
							// public string fields named exactly like these constants, because the
							// attribute text is stored as it is.
							if (account != null)
							{
								localName = xread.LocalName;
								assistatingValue = xread.GetAttribute(XML_VALUE);
								account.GetType().GetField(localName).SetValue(account, assistatingValue);
							}
							break;
					}
				}
			}
			catch (XmlException)
			{
				CoperUtilites.WriteErrorLog("MultiSet: AccountListCopier: File " + sourceFilePath +
				                            " does not XML file");
				CoperUtilites.AddExtendedMessage(progressSender, sourceFilePath,
				                                 LocalizeManager.GetLocalized("msGetDeviceInformationFromSourceFile"),
				                                 LocalizeManager.GetLocalized("Failed"),
				                                 LocalizeManager.GetLocalized("fileHasWrongFormate"),
				                                 ProgressSenderIconList.Error, true);
				progressSender.OpenDetails();
				progressSender.Result = false;
				return;
			}
			finally
			{
				xread.Close();
			}

			// success only means that the root element was found; a file with the right root and
			// no accounts still counts as read.
			if (success)
			{
				CoperUtilites.AddExtendedMessage(progressSender, sourceFilePath,
				                                 LocalizeManager.GetLocalized("msGetDeviceInformationFromSourceFile"),
				                                 LocalizeManager.GetLocalized("Success"), String.Empty,
				                                 ProgressSenderIconList.Check, true);
				CoperUtilites.WriteLog(@"MultiSet: AccountListCopier: Read from file Success");
			}
			else
			{
				CoperUtilites.WriteErrorLog("MultiSet: AccountListCopier: File " + sourceFilePath +
				                            " does not XML file");
				CoperUtilites.AddExtendedMessage(progressSender, sourceFilePath,
				                                 LocalizeManager.GetLocalized("msGetDeviceInformationFromSourceFile"),
				                                 LocalizeManager.GetLocalized("Failed"),
				                                 LocalizeManager.GetLocalized("fileHasWrongFormate"),
				                                 ProgressSenderIconList.Error, true);
				progressSender.OpenDetails();
				progressSender.Result = false;
				CoperUtilites.WriteErrorLog("MultiSet: AccountListCopier: Read from file faild");
			}

			#endregion
		}

		private bool ReadFromCSV(Object threadData)
		{
			// Fills a fresh table and list from a CSV source by header name, then sets Result:
			// true when there were no errors, a FormatMappingException for a mapped file with
			// errors, and false for an unmapped file with errors or on any exception.
			CoperUtilites.WriteLog(@"MultiSet: AccountListCopier: Read from file starts");
			Boolean success = false;
            Boolean isMapped = false;
            Boolean errorsMapping = false;

			if (threadData == null)
				return false;

			var progressSender = (IProgressSender) ((Hashtable) threadData)[@"progress-sender"];

			#region Read from csv


			CoperUtilites.WriteDebugLog(@"MultiSet: AccountListCopier: ReadFromCsv: start reading");
			bool wasParsed = false; 
			AccountInfoDataSet.ACC_COUNTERSRow row = null;
			Account.Data.AccountInfoData.Account account = null;

			try
			{
                // parseCSV throws for an unmapped file with non-numeric account ids or for an
                // empty file; either ends in the catch below as a wrong format.
                var output = parseCSV(sourceFilePath);

                if (output != null)
                    success = true;

                // A header cell named Type marks the file as mapped.
                if (output[0].Contains(XML_MAPPING_TYPE_IDENTIFY))
                    isMapped = true;
    
                deviceAccountsTable = new AccountInfoDataSet.ACC_COUNTERSDataTable();
				accounts = new List<Account.Data.AccountInfoData.Account>();
			    for (int l = 1; l <= output.Count-1;l++)
			    {
                    row = (AccountInfoDataSet.ACC_COUNTERSRow)deviceAccountsTable.NewRow();
                    row.DEVICE_ID = "DeviceID";
			        account = new Account.Data.AccountInfoData.Account();
					int z = 0;
					foreach (var s in acclstColumnIds)
					{

						switch (s)
						{
							case XML_ACCOUNT_ID:
								
								if (account != null && row != null)
								{
									// Without an AccountID or AccountName header, IndexOf returns
									// -1 and the indexer throws, failing the whole file; a line
									// too short to reach these cells fails the same way.
									row.ACCOUNT_ID = output[l][output[0].IndexOf(XML_ACCOUNT_ID)];
									account.AccountID = output[l][output[0].IndexOf(XML_ACCOUNT_ID)];
								}
								break;
							case XML_ACCOUNT_NAME:
								
								if (account != null && row != null)
								{
									row.ACCOUNT_NAME = output[l][output[0].IndexOf(XML_ACCOUNT_NAME)];
									account.AccountName = output[l][output[0].IndexOf(XML_ACCOUNT_NAME)];
								}
								break;
							case XML_ACCOUNT_SUB_NAME:
								
								// The sub name is optional: without its header column, the row and
								// the account keep their defaults.
								if (account != null && row != null &&
								    output[0].Contains(XML_ACCOUNT_SUB_NAME))
								{
									row.ACCOUNT_SUBNAME = output[l][output[0].IndexOf(XML_ACCOUNT_SUB_NAME)];
									account.AccountSubName = output[l][output[0].IndexOf(XML_ACCOUNT_SUB_NAME)];
								}
								break;
							case XML_PRINT_TOTAL:
							case XML_PRINT_FULL_COLOR:
							case XML_PRINT_SINGLE_COLOR:
							case XML_COPY_TOTAL:
							case XML_COPY_FULL_COLOR:
							case XML_COPY_SINGLE_COLOR:
							case XML_SCAN_TOTAL:
							case XML_SCAN_OTHER:
							case XML_FAX_TRANSMISSION:
							case XML_FAX_TRANSMISSION_PORT:
								// Counter columns are optional too. A failure storing one, such as
								// on a short line, only sets errorsMapping, and the row is still
								// considered.
								if (account != null && output[0].Contains(s))
								{
									try
									{
										account.GetType().GetField(s).
										        SetValue(account, output[l][output[0].IndexOf(s)]);
									}
									catch (Exception)
									{
                                        errorsMapping = true;
									}
								}
								break;
						}
						z++;
					}

			        int parsedId;
			        var isNumericId = Int32.TryParse(account.AccountID.Trim(), out parsedId);
			        if (isNumericId && account.AccountID.Trim() != "" && account.AccountName.Trim() != ""  )
				    {
						deviceAccountsTable.Rows.Add(row);
						accounts.Add(account);
				    }
			        else
                    {
				        errorsMapping = true;
						LocalizeManager.GetLocalized("MsFailedAccountImportNoFields");
						if (account.AccountID.Trim() == "" && account.AccountName.Trim() == "")
						{
							LocalizeManager.GetLocalized("MsFailedAccountImportNoFields");
						}
						else if (account.AccountID.Trim() == "")
						{
							var displayString =
								String.Format(LocalizeManager.GetLocalized("MsFailedAccountImportNoID"),
								              account.AccountName.Trim());
						}
						else if (account.AccountName.Trim() == "")
						{
							var displayString =
								String.Format(LocalizeManager.GetLocalized("MsFailedAccountImportNoName"),
								              account.AccountID.Trim());
						}
                        progressSender.Result = false;
                    }
			    }
                // The final Result overrides the per-row false. A mapped file with any error
                // yields FormatMappingException, which SetSourceFile treats as a warning rather
                // than a failure; an unmapped file with errors yields false, and no errors yields
                // true.
                if (isMapped && errorsMapping != false)
                {
                    progressSender.Result = new FormatMappingException("");
                }
                else if (!isMapped && errorsMapping != false)
                {
                    progressSender.Result = false;
                }
                else if (!errorsMapping)
                {
                    progressSender.Result = true;
                }

				// success is set whenever parseCSV returned a list.
				if (success)
				{
					CoperUtilites.AddExtendedMessage(progressSender,
					                                 Path.GetFileName(sourceFilePath),
					                                 LocalizeManager.GetLocalized(
						                                 "msGetDeviceInformationFromSourceFile"),
					                                 LocalizeManager.GetLocalized("Success"), String.Empty,
					                                 ProgressSenderIconList.Check, true);
					CoperUtilites.WriteLog(@"MultiSet: AccountListCopier: Read from file Success");
				}
				else
				{
					CoperUtilites.WriteErrorLog("MultiSet: AccountListCopier: File " + sourceFilePath +
					                            " does not XML file");
					CoperUtilites.AddExtendedMessage(progressSender,
					                                 Path.GetFileName(sourceFilePath),
					                                 LocalizeManager.GetLocalized(
						                                 "msGetDeviceInformationFromSourceFile"),
					                                 LocalizeManager.GetLocalized("Failed"),
					                                 LocalizeManager.GetLocalized("fileHasWrongFormate"),
					                                 ProgressSenderIconList.Error, true);
					progressSender.OpenDetails();
					progressSender.Result = false;
					CoperUtilites.WriteErrorLog("MultiSet: AccountListCopier: Read from file faild");
				}
			}
			catch (Exception)
			{
				CoperUtilites.WriteErrorLog("MultiSet: AccountListCopier: File " + sourceFilePath +
				                            " does not CSV file");
				CoperUtilites.AddExtendedMessage(progressSender, Path.GetFileName(sourceFilePath),
				                                 LocalizeManager.GetLocalized("msGetDeviceInformationFromSourceFile"),
				                                 LocalizeManager.GetLocalized("Failed"),
				                                 LocalizeManager.GetLocalized("fileHasWrongFormate"),
				                                 ProgressSenderIconList.Error, true);
				progressSender.OpenDetails();
				progressSender.Result = false;
			}
			#endregion

			return wasParsed;
		}

		#endregion

		private void CheckSourceFile(Object threadData)
		{
			// Validates an XML source step by step: the file must exist, end in .xml, pass the
			// schema, load as XML, have the DeviceAccountsList_v5_2 root and go through
			// CoperUtilites.CheckChecksum, and then ReadFromXml loads it. Each failed step adds a
			// detail line, sets Result to false and finishes the thread; the success path sets
			// Result to true and closes the window.
			CoperUtilites.WriteLog(@"MultiSet: AccountListCopier: Validate starts");
			var progressSender = (IProgressSender) ((Hashtable) threadData)[@"progress-sender"];
			try
			{
				#region Checks exist

				CoperUtilites.WriteDebugLog(@"MultiSet: AccountListCopier: Checks exist");
				if (!File.Exists(sourceFilePath))
				{
					CoperUtilites.WriteErrorLog("MultiSet: AccountListCopier: File " + sourceFilePath +
					                            " does not exist");
					CoperUtilites.AddExtendedMessage(progressSender, sourceFilePath,
					                                 LocalizeManager.GetLocalized("valideteSourceFile"),
					                                 LocalizeManager.GetLocalized("Failed"),
					                                 LocalizeManager.GetLocalized("wrongSourceFile"),
					                                 ProgressSenderIconList.Error, true);
					progressSender.SetHeaderText(LocalizeManager.GetLocalized("error"));
					progressSender.OpenDetails();
					progressSender.Result = false;
					progressSender.ThreadFinished();
					return;
				}

				#endregion

				#region Checks extention

				CoperUtilites.WriteDebugLog(@"MultiSet: AccountListCopier: Checks extention");
				// The extension is compared in upper case, so data.XML and data.xml both pass.
				if (!Path.GetExtension(sourceFilePath).ToUpper().Equals(".XML"))
				{
					CoperUtilites.WriteErrorLog("MultiSet: AccountListCopier: File " + sourceFilePath +
					                            " does not XML file");
					CoperUtilites.AddExtendedMessage(progressSender, sourceFilePath,
					                                 LocalizeManager.GetLocalized("valideteSourceFile"),
					                                 LocalizeManager.GetLocalized("Failed"),
					                                 LocalizeManager.GetLocalized("MsCsvFormatUndefined"),
					                                 ProgressSenderIconList.Error, true);
					progressSender.SetHeaderText(LocalizeManager.GetLocalized("error"));
					progressSender.OpenDetails();
					progressSender.Result = false;
					progressSender.ThreadFinished();
					return;
				}

				#endregion
				
				#region Validate XML
				// The schema is looked up in the XmlSchemas folder next to the executing assembly,
				// not next to the source file.
				var path = Assembly.GetExecutingAssembly().Location;
				var fi = new FileInfo(path);
				var schemaDirectory = fi.Directory.FullName + SCHEMA_FILE_NAME;
				
				if (!CoperUtilites.ValidateXml(sourceFilePath, schemaDirectory, progressSender))
				{
					progressSender.OpenDetails();
					progressSender.Result = false;
					progressSender.ThreadFinished();
					return;
				}
				#endregion

				try
				{
					// The parsed document is kept in the document field, which WriteToXml's
					// CreateDocument later replaces with the output document.
					document = new XmlDocument();
					document.XmlResolver = null;
					CoperUtilites.WriteDebugLog(@"MultiSet: AccountListCopier: Checks load document");
					using (FileStream file = new FileStream(sourceFilePath, FileMode.Open, FileAccess.Read))
					{
						document.Load(file);
					}
				}
				catch (IOException)
				{
					CoperUtilites.WriteErrorLog("MultiSet: AccountListCopier: Cant load file " + sourceFilePath);
					CoperUtilites.AddExtendedMessage(progressSender, sourceFilePath,
					                                 LocalizeManager.GetLocalized("valideteSourceFile"),
					                                 LocalizeManager.GetLocalized("Failed"),
					                                 LocalizeManager.GetLocalized("cantReadFile"),
					                                 ProgressSenderIconList.Error, true);
					progressSender.SetHeaderText(LocalizeManager.GetLocalized("error"));
					progressSender.OpenDetails();
					progressSender.Result = false;
					progressSender.ThreadFinished();
					return;
				}
				catch (Exception)
				{
					CoperUtilites.WriteErrorLog("MultiSet: AccountListCopier: Cant load file " + sourceFilePath);
					CoperUtilites.AddExtendedMessage(progressSender, sourceFilePath,
					                                 LocalizeManager.GetLocalized("valideteSourceFile"),
					                                 LocalizeManager.GetLocalized("Failed"),
					                                 LocalizeManager.GetLocalized("fileHasWrongFormate"),
					                                 ProgressSenderIconList.Error, true);
					progressSender.SetHeaderText(LocalizeManager.GetLocalized("error"));
					progressSender.OpenDetails();
					progressSender.Result = false;
					progressSender.ThreadFinished();
					return;
				}

				#region Checks DeviceAccountsList_v5_2

				CoperUtilites.WriteDebugLog(@"MultiSet: AccountListCopier: Checks " + XML_MAIN_SECTION);
				try
				{
					XmlElement rootNode = document.DocumentElement;
					// The root name is checked on the loaded document before the checksum, so a
					// file with the wrong root stops here.
					if (rootNode.Name != XML_MAIN_SECTION)
					{
						CoperUtilites.WriteErrorLog("MultiSet: AccountListCopier: File " + sourceFilePath +
						                            " does have users");
						CoperUtilites.AddExtendedMessage(progressSender, sourceFilePath,
						                                 LocalizeManager.GetLocalized("valideteSourceFile"),
						                                 LocalizeManager.GetLocalized("Failed"),
						                                 LocalizeManager.GetLocalized("fileHasWrongFormate"),
						                                 ProgressSenderIconList.Error, true);
						progressSender.SetHeaderText(LocalizeManager.GetLocalized("error"));
						progressSender.OpenDetails();
						progressSender.Result = false;
						progressSender.ThreadFinished();
						return;
					}

					// The checksum check runs only after the root name matches; its exceptions are
					// caught below and reported as a wrong format.
					CoperUtilites.CheckChecksum(sourceFilePath, progressSender);
				}
				catch (Exception)
				{
					CoperUtilites.WriteErrorLog("MultiSet: AccountListCopier: File " + sourceFilePath +
					                            " does have users");
					CoperUtilites.AddExtendedMessage(progressSender, sourceFilePath,
					                                 LocalizeManager.GetLocalized("valideteSourceFile"),
					                                 LocalizeManager.GetLocalized("Failed"),
					                                 LocalizeManager.GetLocalized("fileHasWrongFormate"),
					                                 ProgressSenderIconList.Error, true);
					progressSender.SetHeaderText(LocalizeManager.GetLocalized("error"));
					progressSender.OpenDetails();
					progressSender.Result = false;
					progressSender.ThreadFinished();
					return;
					
				}

				#endregion

				CoperUtilites.WriteDebugLog(@"MultiSet: AccountListCopier: Checks read");
				// ReadFromXml reads the file again with a streaming reader to fill the table and
				// list.
				ReadFromXml(threadData);

				CoperUtilites.WriteLog(@"MultiSet: AccountListCopier: Validate end Success");
				progressSender.Result = true;
				progressSender.CloseProgress();
				return;
			}
			catch (Exception e)
			{
				// Anything not caught by a step above, such as an exception from ReadFromXml, is
				// reported as a wrong format.
				CoperUtilites.WriteErrorLog("MultiSet: AccountListCopier: File " + sourceFilePath +
				                            " unknown exeption");
				CoperUtilites.WriteErrorLog("MultiSet: AccountListCopier: " + e.Message);
				CoperUtilites.WriteErrorLog("MultiSet: AccountListCopier: " + e.StackTrace);
				CoperUtilites.AddExtendedMessage(progressSender, sourceFilePath,
				                                 LocalizeManager.GetLocalized("valideteSourceFile"),
				                                 LocalizeManager.GetLocalized("Failed"),
				                                 LocalizeManager.GetLocalized("fileHasWrongFormate"),
				                                 ProgressSenderIconList.Error, true);
				progressSender.SetHeaderText(LocalizeManager.GetLocalized("error"));
				progressSender.OpenDetails();
				progressSender.Result = false;
				progressSender.ThreadFinished();
			}
		}

		private void CheckSourceFileCsv(Object threadData)
		{
			// Validates a CSV source: the file must exist and end in .csv, and its header row must
			// contain both AccountID and AccountName; then ReadFromCSV loads it. progressSender
			// must be the LoadingWindow itself, because the failure paths cast it to close the
			// window.
			CoperUtilites.WriteLog(@"MultiSet: AccountListCopier: Validate starts");
			var progressSender = (IProgressSender)((Hashtable)threadData)[@"progress-sender"];
			
				try
				{
                    #region Checks exist

                    CoperUtilites.WriteDebugLog(@"MultiSet: AccountListCopier: Checks exist");
                    if (!File.Exists(sourceFilePath))
                    {
                        CoperUtilites.WriteErrorLog("MultiSet: AccountListCopier: File " + sourceFilePath +
                                                    " does not exist");
                        CoperUtilites.AddExtendedMessage(progressSender, sourceFilePath,
                                                         LocalizeManager.GetLocalized("valideteSourceFile"),
                                                         LocalizeManager.GetLocalized("Failed"),
                                                         LocalizeManager.GetLocalized("wrongSourceFile"),
                                                         ProgressSenderIconList.Error, true);
                        progressSender.SetHeaderText(LocalizeManager.GetLocalized("error"));
                        progressSender.OpenDetails();
                        progressSender.Result = false;
                        progressSender.ThreadFinished();
                        return;
                    }

                    #endregion

                    #region Checks extention

                    CoperUtilites.WriteDebugLog(@"MultiSet: AccountListCopier: Checks extention");
                    // Compared in upper case, like the XML check, so data.csv passes.
                    if (!Path.GetExtension(sourceFilePath).ToUpper().Equals(".CSV"))
                    {
                        CoperUtilites.WriteErrorLog("MultiSet: AccountListCopier: File " + sourceFilePath +
                                                    " does not XML file");
                        CoperUtilites.AddExtendedMessage(progressSender, sourceFilePath,
                                                         LocalizeManager.GetLocalized("valideteSourceFile"),
                                                         LocalizeManager.GetLocalized("Failed"),
                                                         LocalizeManager.GetLocalized("MsCsvFormatUndefined"),
                                                         ProgressSenderIconList.Error, true);
                        progressSender.SetHeaderText(LocalizeManager.GetLocalized("error"));
                        progressSender.OpenDetails();
                        progressSender.Result = false;
                        progressSender.ThreadFinished();
                        return;
                    }

                    // parseCSV reads the whole file here and again inside ReadFromCSV; its
                    // exceptions land in the catch below.
                    var output = parseCSV(sourceFilePath);
                    var isValidMin = false;
                    // isValidMin is set as soon as one required column is missing from the header.
                    // Example: the header AccountID,Name fails because AccountName is absent, and
                    // the check ends with Result false and no detail line.
                    foreach (var s in reqColumnIds)
                    {
                        if (!output[0].Contains(s))
                        {
                            isValidMin = true;
                            break;
                        }
                    }

                    if (isValidMin)
                    {
                        progressSender.Result = false;
                        progressSender.ThreadFinished();
                        ((LoadingWindow)progressSender).Close();
                        return;
                    }

                    #endregion

                    var isRead = ReadFromCSV(threadData);

                    CoperUtilites.WriteLog(@"MultiSet: AccountListCopier: Validate end Success");

                    if (isRead)
                    {
                        progressSender.ThreadFinished(true);
                    }
                    else
                    {
                        progressSender.CloseProgress();
                    }
				}
				catch (Exception)
				{
					// Any exception, including parseCSV rejecting non-numeric ids or an empty
					// file, sets Result to false and closes the window without a detail line.
					progressSender.Result = false;
					((LoadingWindow) progressSender).Close();
					progressSender.ThreadFinished();
				}
		}

		/// <summary>
		/// Reads the file as UTF-8 lines and splits each one at every comma, with no quote
		/// handling; the first list is the header. For an unmapped file with an AccountID header,
		/// each line's cell at that position must be an int or the header text itself, otherwise a
		/// plain Exception is thrown. An empty file throws when list[0] is read.
		/// </summary>
		public List<List<string>> parseCSV(string path)
		{
            List<List<string>> list = new List<List<string>>();
            Boolean isMapped = false;
            using (var csvreader = new StreamReader(path, Encoding.UTF8))
            {
                string[] row;
				string line;
				char splitter = Convert.ToChar(",");
                while ((line = csvreader.ReadLine()) != null)
                {
                    row = line.Split(splitter);
                    list.Add(new List<string>(row));
                }
            }
            if (list[0].Contains(XML_MAPPING_TYPE_IDENTIFY))
                isMapped = true;

            if (list[0].Contains(XML_ACCOUNT_ID))
            {
                int temp;
                foreach (var s in list)
                {
                    // Example: the header AccountID,AccountName with the line A1,Bob throws, while
                    // adding a Type header column skips this check.
                    if (s[list[0].IndexOf(XML_ACCOUNT_ID)] != XML_ACCOUNT_ID && (!Int32.TryParse(s[list[0].IndexOf(XML_ACCOUNT_ID)], out temp) && !isMapped) )
                        throw new Exception();
                }
            }
            return list;
    }

		[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		private List<AccountsValue> GetListToSet(bool isTotal, AccountModel model)
		{
			// Builds one AccountsValue per table row, in table order. When accounts holds an entry
			// with the same id, AccountUtilites.GetAccountsValue builds the value from it with
			// isTotal and the model; otherwise a bare value with only the id is used. Name and sub
			// name are then set from the table row, overriding whatever the conversion set.
			var resList = new List<AccountsValue>();
			foreach (AccountInfoDataSet.ACC_COUNTERSRow deviceAccount in deviceAccountsTable.Rows)
			{
				AccountsValue nextaccount = new AccountsValue(deviceAccount.ACCOUNT_ID);
				nextaccount.AccountID = deviceAccount.ACCOUNT_ID;
				foreach (var account in accounts)
				{
					if (account.AccountID != deviceAccount.ACCOUNT_ID)
						continue;
					nextaccount = AccountUtilites.GetAccountsValue(account, isTotal, model);
					break;
				}
				nextaccount.AccountName = deviceAccount.ACCOUNT_NAME;
				try
				{
					// A sub name that cannot be read from the row is replaced by an empty string.
					nextaccount.AccountSubName = deviceAccount.ACCOUNT_SUBNAME;
				}
				catch (Exception exception)
				{
					CoperUtilites.WriteErrorLog(@"MultiSet: GetListToSet exception is caught: " + exception.Message);
					nextaccount.AccountSubName = string.Empty;
				}
				
				resList.Add(nextaccount);
			}

			return resList;
		}

		#endregion

		private void CreateDocument(Object threadData)
		{
			// Creates a new document with an XML 1.0 declaration and the built root element,
			// replacing whatever the document field held.
			if (threadData == null)
				return;

			document = new XmlDocument();
			XmlDeclaration xmldecl = document.CreateXmlDeclaration(@"1.0", null, null);
			document.AppendChild(xmldecl);

			XmlElement docEl = CreateBaseElement(threadData);
			document.AppendChild(docEl);
		}

		[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		private XmlElement CreateBaseElement(Object threadData)
		{
			// Builds the DeviceAccountsList_v5_2 root with one AccountValue element per table row,
			// holding ID, name and sub name, followed by the ten counters from the first account
			// with the same id. ReadFromXml reads this layout back.
			var progressSender = (IProgressSender) ((Hashtable) threadData)[@"progress-sender"];

			XmlElement baseElement = document.CreateElement(XML_MAIN_SECTION);
			XmlElement child = null;
			foreach (AccountInfoDataSet.ACC_COUNTERSRow deviceAccount in deviceAccountsTable.Rows)
			{
				child = document.CreateElement(XML_ACCOUNT_VALUE);
				AddElement(XML_ACCOUNT_ID, deviceAccount.ACCOUNT_ID, child);
				AddElement(XML_ACCOUNT_NAME, deviceAccount.ACCOUNT_NAME, child);
				try
				{
					// A sub name that cannot be read is logged and its element is left out.
					AddElement(XML_ACCOUNT_SUB_NAME, deviceAccount.ACCOUNT_SUBNAME, child);
				}
				catch (Exception exception)
				{
					CoperUtilites.WriteErrorLog(@"MultiSet: CreateBaseElement exception is caught: " + exception.Message);
				}
				foreach (var account in accounts)
				{
					if (account.AccountID != deviceAccount.ACCOUNT_ID)
						continue;

					AddElement(XML_PRINT_TOTAL, account.PrintTotalR, child);
					AddElement(XML_PRINT_FULL_COLOR, account.PrintFullColorR, child);
					AddElement(XML_PRINT_SINGLE_COLOR, account.PrintSingleColorR, child);
					AddElement(XML_COPY_TOTAL, account.CopyTotalR, child);
					AddElement(XML_COPY_FULL_COLOR, account.CopyFullColorR, child);
					AddElement(XML_COPY_SINGLE_COLOR, account.CopySinglecolorR, child);
					AddElement(XML_SCAN_TOTAL, account.ScanTotalR, child);
					AddElement(XML_SCAN_OTHER, account.ScanOtherR, child);
					AddElement(XML_FAX_TRANSMISSION, account.FAXTransmissionR, child);
					AddElement(XML_FAX_TRANSMISSION_PORT, account.FAXTransmissionPortR, child);
					break;
				}

				baseElement.AppendChild(child);


				// One progress point per row, as in WriteToCsv.
				progressSender.IncrementProgress();
			}

			return baseElement;
		}

		private void AddElement(String name, String value, XmlElement child)
		{
			// Appends an empty element that carries its text in a value attribute, for example
			// <AccountID value="12"/>; ReadFromXml reads values back from this attribute.
			XmlElement xElm;
			XmlAttribute xAtr;

			xElm = document.CreateElement(name);
			xAtr = document.CreateAttribute(XML_VALUE);
			xAtr.Value = value;
			xElm.Attributes.Append(xAtr);
			child.AppendChild(xElm);
		}
#region IMapper implementation
		/// <summary>
		/// Both titles come from resource strings, mapping_custom_acc_title and
		/// mapping_custom2_title.
		/// </summary>
		public string CustomTitle1
		{
			get { return ResourceService.GetString("mapping_custom_acc_title"); }
		}

		public string CustomTitle2
		{
			get { return ResourceService.GetString("mapping_custom2_title"); }
		}

		/// <summary>
		/// The Account data type whose public fields the counter columns are stored into by
		/// reflection.
		/// </summary>
		public Type GetValueType
		{
			get { return typeof (Account.Data.AccountInfoData.Account); }
		}

		public List<string> InvisibleProperties
		{
			// Adds ScanTotalR, and AccountSubName unless LocaleChecker.IsJapanChineseKorean is
			// true, to the invisibleprop list and returns that same list object.
			get
			{
				invisibleprop.Add(XML_SCAN_TOTAL);
				if (!LocaleChecker.IsJapanChineseKorean)
					invisibleprop.Add(XML_ACCOUNT_SUB_NAME);

				return invisibleprop;
			}
		}

		public List<string> RequiredProperties
		{
			// Returns a copy of reqColumnIds, so callers cannot change the AccountID and
			// AccountName requirement that CheckSourceFileCsv applies.
			get { return new List<string>(reqColumnIds); }
		}

        public List<List<string>> GetMappedContent(List<List<string>> mappedList)
        {
            // Adds two lists at the front when they are absent: a Type list holding only its name,
            // and an AccountSubName list with one empty cell per position of the longest list.
            // Each inner list is treated as starting with a column name.
            string XML_MAPPING_COLUMN_HEADER = XML_ACCOUNT_SUB_NAME;
            string typeIdentifyHeader = XML_MAPPING_TYPE_IDENTIFY;
            

            List<List<string>> retList = new List<List<string>>();
            // retList is mappedList itself, so the caller's list is changed in place as well as
            // returned.
            retList = mappedList;

            List<string> attListSubNm = new List<string>(new string[] { XML_MAPPING_COLUMN_HEADER });
            List<string> typeidentify = new List<string>(new string[] { typeIdentifyHeader });

            Boolean attributeExist = false;
            int maxRowLength = 0;
            bool isMappedExist = false;
            // One pass finds whether a sub name list and a Type list exist and measures the
            // longest inner list.
            foreach (var mapping in mappedList)
            {
                if (mapping[0].Equals(XML_MAPPING_COLUMN_HEADER))
                    attributeExist = true;

                if (mapping.Count > maxRowLength)
                    maxRowLength = mapping.Count;

                if  (mapping[0].Equals(typeIdentifyHeader))
                    isMappedExist = true;
            }

            // Example: the lists AccountID,1,2 and AccountName,A,B give maxRowLength 3, so the
            // added list is AccountSubName followed by three empty strings.
            for (int i = 0; i < maxRowLength; i++)
            {
                if (!attributeExist)
                    attListSubNm.Add(string.Empty);
            }

            // Type goes to index 0 and the sub name list to index 1; when Type already exists, the
            // sub name list still goes to index 1, after whatever list is first.
            if (!isMappedExist)
                retList.Insert(0, typeidentify);

            if (!attributeExist)
                retList.Insert(1, attListSubNm);

            return retList;
        }

		public List<MappedFieldChecker> mappedFieldCheckerList
		{
			// No field checkers are supplied; the property returns null.
			get{return null;}
		}

#endregion
		/// <summary>
		/// Normalises an account's balance items for the target generation before AddAccounts. Each
		/// of the eleven items set to -1 whose limit is BAL_LIM_NONE or BAL_LIM_UNKNOWN gets
		/// 9999999 on MP2345 and MP78910 devices and 999999 on others. Other generations then cap
		/// every item at 999999, and on a device without color five color and mono items are set to
		/// -1 with BAL_LIM_NOT_AVAILABLE limits.
		/// </summary>
		private void ValidateAccountsValueForAdd(AccountsValue account, AccountModel.DeviceGenerations generation, bool isColor)
		{
			// Nothing selected == No limit
			if (account.BalItemValue.BalItem_CopyFullColor == -1)
			{
				// Example: BalItem_CopyFullColor at -1 with the limit BAL_LIM_NONE becomes 9999999
				// on MP78910 and 999999 on Fiona1; with any other limit it stays -1.
				if (account.BalLimitValue.BalLim_CopyFullColor == balanceLimits.BAL_LIM_NONE || 
						account.BalLimitValue.BalLim_CopyFullColor == balanceLimits.BAL_LIM_UNKNOWN)
				{
					if (generation == AccountModel.DeviceGenerations.MP2345 || generation == AccountModel.DeviceGenerations.MP78910)
					{
						account.BalItemValue.BalItem_CopyFullColor = 9999999;
					}
					else
					{
						account.BalItemValue.BalItem_CopyFullColor = 999999;
					}
				}
			}
			if (account.BalItemValue.BalItem_CopyMonoColor == -1)
			{
				if (account.BalLimitValue.BalLim_CopyMonoColor == balanceLimits.BAL_LIM_NONE || 
						account.BalLimitValue.BalLim_CopyMonoColor == balanceLimits.BAL_LIM_UNKNOWN)
				{
					if (generation == AccountModel.DeviceGenerations.MP2345 || generation == AccountModel.DeviceGenerations.MP78910)
					{
						account.BalItemValue.BalItem_CopyMonoColor = 9999999;
					}
					else
					{
						account.BalItemValue.BalItem_CopyMonoColor = 999999;
					}
				}
			}
			if (account.BalItemValue.BalItem_CopyTotal == -1)
			{
				if (account.BalLimitValue.BalLim_CopyTotal == balanceLimits.BAL_LIM_NONE || 
						account.BalLimitValue.BalLim_CopyTotal == balanceLimits.BAL_LIM_UNKNOWN)
				{
					if (generation == AccountModel.DeviceGenerations.MP2345 || generation == AccountModel.DeviceGenerations.MP78910)
					{
						account.BalItemValue.BalItem_CopyTotal = 9999999;
					}
					else
					{
						account.BalItemValue.BalItem_CopyTotal = 999999;
					}
				}
			}
			if (account.BalItemValue.BalItem_FaxSend == -1)
			{
				if (account.BalLimitValue.BalLim_FaxSend == balanceLimits.BAL_LIM_NONE || 
						account.BalLimitValue.BalLim_FaxSend == balanceLimits.BAL_LIM_UNKNOWN)
				{
					if (generation == AccountModel.DeviceGenerations.MP2345 || generation == AccountModel.DeviceGenerations.MP78910)
					{
						account.BalItemValue.BalItem_FaxSend = 9999999;
					}
					else
					{
						account.BalItemValue.BalItem_FaxSend = 999999;
					}
				}
			}
			if (account.BalItemValue.BalItem_PrinterColor == -1)
			{
				if (account.BalLimitValue.BalLim_PrinterFullColor == balanceLimits.BAL_LIM_NONE || 
						account.BalLimitValue.BalLim_PrinterFullColor == balanceLimits.BAL_LIM_UNKNOWN)
				{
					if (generation == AccountModel.DeviceGenerations.MP2345 || generation == AccountModel.DeviceGenerations.MP78910)
					{
						account.BalItemValue.BalItem_PrinterColor = 9999999;
					}
					else
					{
						account.BalItemValue.BalItem_PrinterColor = 999999;
					}
				}
			}
			if (account.BalItemValue.BalItem_PrinterTotal == -1)
			{
				if (account.BalLimitValue.BalLim_PrinterTotal == balanceLimits.BAL_LIM_NONE || 
						account.BalLimitValue.BalLim_PrinterTotal == balanceLimits.BAL_LIM_UNKNOWN)
				{
					if (generation == AccountModel.DeviceGenerations.MP2345 || generation == AccountModel.DeviceGenerations.MP78910)
					{
						account.BalItemValue.BalItem_PrinterTotal = 9999999;
					}
					else
					{
						account.BalItemValue.BalItem_PrinterTotal = 999999;
					}
				}
			}
			if (account.BalItemValue.BalItem_ScanOther == -1)
			{
				if (account.BalLimitValue.BalLim_ScanOther == balanceLimits.BAL_LIM_NONE || 
						account.BalLimitValue.BalLim_ScanOther == balanceLimits.BAL_LIM_UNKNOWN)
				{
					if (generation == AccountModel.DeviceGenerations.MP2345 || generation == AccountModel.DeviceGenerations.MP78910)
					{
						account.BalItemValue.BalItem_ScanOther = 9999999;
					}
					else
					{
						account.BalItemValue.BalItem_ScanOther = 999999;
					}
				}
			}
			if (account.BalItemValue.BalItem_ScanTotal == -1)
			{
				if (account.BalLimitValue.BalLim_ScanTotal == balanceLimits.BAL_LIM_NONE || 
						account.BalLimitValue.BalLim_ScanTotal == balanceLimits.BAL_LIM_UNKNOWN)
				{
					if (generation == AccountModel.DeviceGenerations.MP2345 || generation == AccountModel.DeviceGenerations.MP78910)
					{
						account.BalItemValue.BalItem_ScanTotal = 9999999;
					}
					else
					{
						account.BalItemValue.BalItem_ScanTotal = 999999;
					}
				}
			}
			if (account.BalItemValue.BalItem_TotalFullColorPrint == -1)
			{
				if (account.BalLimitValue.BalLim_TotalFullColorPrint == balanceLimits.BAL_LIM_NONE || 
						account.BalLimitValue.BalLim_TotalFullColorPrint == balanceLimits.BAL_LIM_UNKNOWN)
				{
					if (generation == AccountModel.DeviceGenerations.MP2345 || generation == AccountModel.DeviceGenerations.MP78910)
					{
						account.BalItemValue.BalItem_TotalFullColorPrint = 9999999;
					}
					else
					{
						account.BalItemValue.BalItem_TotalFullColorPrint = 999999;
					}
				}
			}
			if (account.BalItemValue.BalItem_TotalMonoColorPrint == -1)
			{
				if (account.BalLimitValue.BalLim_TotalMonoColorPrint == balanceLimits.BAL_LIM_NONE || 
						account.BalLimitValue.BalLim_TotalMonoColorPrint == balanceLimits.BAL_LIM_UNKNOWN)
				{
					if (generation == AccountModel.DeviceGenerations.MP2345 || generation == AccountModel.DeviceGenerations.MP78910)
					{
						account.BalItemValue.BalItem_TotalMonoColorPrint = 9999999;
					}
					else
					{
						account.BalItemValue.BalItem_TotalMonoColorPrint = 999999;
					}
				}
			}
			if (account.BalItemValue.BalItem_TotalPrint == -1)
			{
				if (account.BalLimitValue.BalLim_TotalPrint == balanceLimits.BAL_LIM_NONE || 
						account.BalLimitValue.BalLim_TotalPrint == balanceLimits.BAL_LIM_UNKNOWN)
				{
					if (generation == AccountModel.DeviceGenerations.MP2345 || generation == AccountModel.DeviceGenerations.MP78910)
					{
						account.BalItemValue.BalItem_TotalPrint = 9999999;
					}
					else
					{
						account.BalItemValue.BalItem_TotalPrint = 999999;
					}
				}
			}

			// The cap runs after the defaults, so on Fiona2 a value of 1500000 becomes 999999,
			// while on MP2345 it is kept.
			if (generation != AccountModel.DeviceGenerations.MP2345 && 
					generation != AccountModel.DeviceGenerations.MP78910)
			{
				if (account.BalItemValue.BalItem_CopyFullColor > 999999)
				{
					account.BalItemValue.BalItem_CopyFullColor = 999999;
				}
				if (account.BalItemValue.BalItem_CopyMonoColor > 999999)
				{
					account.BalItemValue.BalItem_CopyMonoColor = 999999;
				}
				if (account.BalItemValue.BalItem_CopyTotal > 999999)
				{
					account.BalItemValue.BalItem_CopyTotal = 999999;
				}
				if (account.BalItemValue.BalItem_FaxSend > 999999)
				{
					account.BalItemValue.BalItem_FaxSend = 999999;
				}
				if (account.BalItemValue.BalItem_PrinterColor > 999999)
				{
					account.BalItemValue.BalItem_PrinterColor = 999999;
				}
				if (account.BalItemValue.BalItem_PrinterTotal > 999999)
				{
					account.BalItemValue.BalItem_PrinterTotal = 999999;
				}
				if (account.BalItemValue.BalItem_ScanOther > 999999)
				{
					account.BalItemValue.BalItem_ScanOther = 999999;
				}
				if (account.BalItemValue.BalItem_ScanTotal > 999999)
				{
					account.BalItemValue.BalItem_ScanTotal = 999999;
				}
				if (account.BalItemValue.BalItem_TotalFullColorPrint > 999999)
				{
					account.BalItemValue.BalItem_TotalFullColorPrint = 999999;
				}
				if (account.BalItemValue.BalItem_TotalMonoColorPrint > 999999)
				{
					account.BalItemValue.BalItem_TotalMonoColorPrint = 999999;
				}
				if (account.BalItemValue.BalItem_TotalPrint > 999999)
				{
					account.BalItemValue.BalItem_TotalPrint = 999999;
				}
			}

			// This step runs last, so for these five items, including CopyMonoColor and
			// TotalMonoColorPrint, it overrides the defaults and caps above.
			if (!isColor)
			{
				account.BalItemValue.BalItem_CopyFullColor = -1;
				account.BalItemValue.BalItem_PrinterColor = -1;
				account.BalItemValue.BalItem_TotalFullColorPrint = -1;
				account.BalItemValue.BalItem_CopyMonoColor = -1;
				account.BalItemValue.BalItem_TotalMonoColorPrint = -1;
				account.BalLimitValue.BalLim_CopyFullColor = balanceLimits.BAL_LIM_NOT_AVAILABLE;
				account.BalLimitValue.BalLim_PrinterFullColor = balanceLimits.BAL_LIM_NOT_AVAILABLE;
				account.BalLimitValue.BalLim_TotalFullColorPrint = balanceLimits.BAL_LIM_NOT_AVAILABLE;
				account.BalLimitValue.BalLim_CopyMonoColor = balanceLimits.BAL_LIM_NOT_AVAILABLE;
				account.BalLimitValue.BalLim_TotalMonoColorPrint = balanceLimits.BAL_LIM_NOT_AVAILABLE;
			}
		}

		private delegate AccountsValue RequestUserDelegate();
		/// <summary>
		/// Lets SetSourceFile run ShowChecksumWarning through the loading window's InvokeMethod.
		/// </summary>
		public delegate void ShowChecksumWarningDelegate();
	}
}
