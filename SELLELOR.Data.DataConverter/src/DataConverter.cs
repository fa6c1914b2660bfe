/*
 * Adapts a list of workflow settings to the limits and formats of one target device, changing the
 * workflow objects in place. The constructor only stores the inputs. ConvertData builds model
 * limits from the device's base model name, fills the working list (dropping workflows with no
 * items when the model type is FMAX) and trims counts, passwords and item strings to those limits.
 * It also rewrites file-type and sheet settings to suit the model and the device type.
 * GenerateDataforSet then resets workflow numbers and fills owner, publicity, password and address
 * fields from the authentication status and the device's communication settings. ConvertData must
 * run first, since it sets m_TargetModelInfo and the working list that GenerateDataforSet and both
 * getters read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SELLELOR.Controller.SoapController.ValueObject;
using System.Xml.Serialization;
using System.Windows.Forms;
using SELLELOR.Data.DeviceInfoData;
using SELLELOR.Controller.SoapController;
using SELLELOR.Data.DeviceInfoData.ValueObject;
using SELLELOR.Data.SupportModels;

namespace SELLELOR.Data.DataConverter
{
    /// <summary>
    /// Holds the caller's objects by reference and edits them, so the caller's workflow objects
    /// also show every conversion.
    /// </summary>
    public class DataConverter
    {
        #region Variables

        /// <summary>
        /// Read only by GenerateDataforSet; USER_INFO_AUTHENTICATED changes the owner, publicity
        /// and authentication type written there.
        /// </summary>
        private AuthenticationStatus m_DeviceAuthentication;
        private DeviceSettingsValue m_TargetDeviceValue = null;
        private List<WorkflowSettingsValue> m_lstWorkflowSettingsValue = null;

        /// <summary>
        /// Public and starts empty; ConvertData appends to it for FMAX models and otherwise
        /// replaces it with the input list itself.
        /// </summary>
        public List<WorkflowSettingsValue> m_lstWorkflowSettingsValueCopy = new List<WorkflowSettingsValue>();

        /// <summary>
        /// Stays null until ConvertData runs, so GenerateDataforSet called first throws wherever it
        /// reads this field (for example when authenticated).
        /// </summary>
        private SupportModels.SupportModels m_TargetModelInfo = null;
      
        #endregion

        #region Constructor

        /// <summary>
        /// Stores references only; no conversion, copying or null checks happen here.
        /// </summary>
        public DataConverter(List<WorkflowSettingsValue> lstWorkflowSettingsValue, DeviceSettingsValue targetDeviceValue, AuthenticationStatus DeviceAuthentication)
        {          
            m_lstWorkflowSettingsValue = lstWorkflowSettingsValue;
            m_TargetDeviceValue = targetDeviceValue;
            m_DeviceAuthentication = DeviceAuthentication;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Works in two layers: limits that come from the model info built from BaseModelName
        /// (m_TargetModelInfo), and type-specific rewrites that come from the device settings
        /// (m_TargetDeviceValue.SupportType), which are checked separately.
        /// </summary>
        public void ConvertData()
        {
            getTargetModelInfo();

            //if target model is F-Max, remove workflows that have no items
            if (m_TargetModelInfo.supportType == SupportModels.SupportModels.SupportType.FMAX)
            {
                // Collects the WorkflowNumber of each workflow whose WorkFlowList is null or
                // empty.
                List<int> supprotedWorkflowNumber = new List<int>();
                int supprotedWorkflowCount = 0;

                foreach (WorkflowSettingsValue workflowData in m_lstWorkflowSettingsValue)
                {
                    if (workflowData.WorkFlowList == null || workflowData.WorkFlowList.Count <= 0)
                    {
                        supprotedWorkflowNumber.Add(workflowData.WorkflowNumber); 
                    }
                    supprotedWorkflowCount++;
                    // Every workflow is added first and the empty ones are taken out in a second
                    // pass, so the kept workflows stay in input order.
                    m_lstWorkflowSettingsValueCopy.Add(workflowData);
                }
                // Removal goes by WorkflowNumber, so any workflow sharing a number with an empty
                // one is dropped too; for example, numbers 1 (empty), 2 and 3 (empty) leave only
                // workflow 2.
                foreach (int uri in supprotedWorkflowNumber)
                {
                    foreach (WorkflowSettingsValue workflowData in m_lstWorkflowSettingsValue)
                    {
                        if (workflowData.WorkflowNumber == uri)
                        {
                            m_lstWorkflowSettingsValueCopy.Remove(workflowData);
                        }
                    }
                }
            }
            else
            {
                // This is the same list object as the input, so the trimming below also removes
                // entries from the caller's list.
                m_lstWorkflowSettingsValueCopy = m_lstWorkflowSettingsValue;
            }

            //Check whether we have to reduce the number of workflows
            if (m_lstWorkflowSettingsValueCopy.Count > m_TargetModelInfo.Workflow_Max)
            {
                // Keeps the first Workflow_Max entries; for example, 12 workflows with a limit of
                // 10 call RemoveRange(10, 2).
                m_lstWorkflowSettingsValueCopy.RemoveRange(m_TargetModelInfo.Workflow_Max, (m_lstWorkflowSettingsValueCopy.Count - m_TargetModelInfo.Workflow_Max));
            }

            foreach (WorkflowSettingsValue workflowData in m_lstWorkflowSettingsValueCopy)
            {
                // Remove(n) keeps the first n characters; with a limit of 6, "abcdefgh" becomes
                // "abcdef".
                if (workflowData.SharePassword.Length > m_TargetModelInfo.Workflow_pass_string)
                {
                    workflowData.SharePassword = workflowData.SharePassword.Remove(m_TargetModelInfo.Workflow_pass_string);
                }

                if (m_TargetModelInfo.supportType == SupportModels.SupportModels.SupportType.FMAX)
                {
                    workflowData.OwnerName = String.Empty;
                }

                // An existing sheet list is kept as is; only a missing one is filled with the six
                // sheet values in this order.
                if (m_TargetModelInfo.supportType == SupportModels.SupportModels.SupportType.FMAX && workflowData.DisplaySheetList == null)
                {
                    workflowData.DisplaySheetList = new List<WorkflowSettingsValue.DisplaySheet>();
                    workflowData.DisplaySheetList.Add(WorkflowSettingsValue.DisplaySheet.DISPLAYSHEET_COPY);
                    workflowData.DisplaySheetList.Add(WorkflowSettingsValue.DisplaySheet.DISPLAYSHEET_FAX);
                    workflowData.DisplaySheetList.Add(WorkflowSettingsValue.DisplaySheet.DISPLAYSHEET_SCANSTORE_EMAIL);
                    workflowData.DisplaySheetList.Add(WorkflowSettingsValue.DisplaySheet.DISPLAYSHEET_SCANSTORE_FOLDER);
                    workflowData.DisplaySheetList.Add(WorkflowSettingsValue.DisplaySheet.DISPLAYSHEET_SCANSTORE_DESTINATION);
                    workflowData.DisplaySheetList.Add(WorkflowSettingsValue.DisplaySheet.DISPLAYSHEET_SCANSTORE_MEDIA);
                }

                if (m_TargetModelInfo.supportType == SupportModels.SupportModels.SupportType.SELLELOR)
                {
                    // The sheet list is cleared for SELLELOR targets, so it is not sent to them.
                    if (workflowData.DisplaySheetList != null)
                        workflowData.DisplaySheetList = null;
                }

                //To support old version MFPs, those convert DataType "Hi-CS" to "PDF"
                if (m_TargetDeviceValue.SupportType == DeviceSettingsValue.SUPPORT_TYPE.FAMILY_DA && ((workflowData.BlackAndWhiteData.fileType == WorkflowSettingsValue.FileType.FILETYPE_COMPACT) || (workflowData.ColorGrayscaleData.fileType == WorkflowSettingsValue.FileType.FILETYPE_COMPACT)))
                {
                    // Entered when either the B/W or the color/grayscale file type is Compact, but
                    // only one part is replaced, chosen by image mode; with 24-bit color only the
                    // color part becomes PDF, so a Compact B/W setting is left unchanged.
                    if (workflowData.ImageModeData == WorkflowSettingsValue.ImageMode.IMAGEMODE_COLOR_24BIT)
                    {
                        //Set "Color/Grayscale" to "PDF" for old 5005 series MFP
                        WorkflowSettingsValue.ColorGrayscale ColorGrayscale = new WorkflowSettingsValue.ColorGrayscale();
                        ColorGrayscale.fileType = WorkflowSettingsValue.FileType.FILETYPE_PDF;
                        ColorGrayscale.jpegImage = WorkflowSettingsValue.JpegImage.JPEGIMAGE_220SIZE;
                        ColorGrayscale.originalImage = WorkflowSettingsValue.OriginalImage.ORIGINALIMAGE_NORMALSIZE;

                        workflowData.ColorGrayscaleData = ColorGrayscale;
                    }
                    else
                    {
                        //Set "B/W" to "PDF" for old 5005 series MFP
                        WorkflowSettingsValue.BlackAndWhite blackAndWhite = new WorkflowSettingsValue.BlackAndWhite();
                        blackAndWhite.fileType = WorkflowSettingsValue.FileType.FILETYPE_PDF;
                        blackAndWhite.originalImage = WorkflowSettingsValue.OriginalImage.ORIGINALIMAGE_NORMALSIZE;

                        workflowData.BlackAndWhiteData = blackAndWhite;
                    }
                }
                else if (m_TargetDeviceValue.SupportType == DeviceSettingsValue.SUPPORT_TYPE.FMAX) //F-Max (Old F-MAX supports "Compact format", Latest supports "High-Compact")
                {
                    // Runs whatever the current file type is; every FMAX device gets the color or
                    // B/W part forced to Compact with unspecified image sizes.
                    if (workflowData.ImageModeData == WorkflowSettingsValue.ImageMode.IMAGEMODE_COLOR_24BIT)
                    {
                        //Set "Color/Grayscale" to "Compact" for old F-MAX
                        WorkflowSettingsValue.ColorGrayscale ColorGrayscale = new WorkflowSettingsValue.ColorGrayscale();
                        ColorGrayscale.fileType = WorkflowSettingsValue.FileType.FILETYPE_COMPACT;
                        ColorGrayscale.jpegImage = WorkflowSettingsValue.JpegImage.JPEGIMAGE_NOT_SPECIFIED;
                        ColorGrayscale.originalImage = WorkflowSettingsValue.OriginalImage.ORIGINALIMAGE_NOT_SPECIFIED;

                        workflowData.ColorGrayscaleData = ColorGrayscale;
                    }
                    else
                    {
                        //Set "B/W" to "Compact" for old F-MAX
                        WorkflowSettingsValue.BlackAndWhite blackAndWhite = new WorkflowSettingsValue.BlackAndWhite();
                        blackAndWhite.fileType = WorkflowSettingsValue.FileType.FILETYPE_COMPACT;
                        blackAndWhite.originalImage = WorkflowSettingsValue.OriginalImage.ORIGINALIMAGE_NOT_SPECIFIED;

                        workflowData.BlackAndWhiteData = blackAndWhite;
                    }
                }

                // Checked after the rewrites above, so it only sees HIPDF that survived them; only
                // the file type changes, and the jpeg and original-image settings are kept.
                if (workflowData.ColorGrayscaleData.fileType == WorkflowSettingsValue.FileType.FILETYPE_HIPDF && m_TargetModelInfo.HiPDF == false)
                {
                    //Set "Color/Grayscale" to "PDF" for old version that doesn't support "High-Compact PDF"
                    WorkflowSettingsValue.ColorGrayscale ColorGrayscale = new WorkflowSettingsValue.ColorGrayscale();
                    // The value is read into a local, changed and assigned back so the change is
                    // stored on workflowData.
                    ColorGrayscale = workflowData.ColorGrayscaleData;
                    ColorGrayscale.fileType = WorkflowSettingsValue.FileType.FILETYPE_PDF;
                    workflowData.ColorGrayscaleData = ColorGrayscale;
                }

                //Check whether we have to reduce the number of WorkFlowList
                if (workflowData.WorkFlowList != null && workflowData.WorkFlowList.Count > m_TargetModelInfo.Workflow_item_max)
                {
                    // Keeps the first Workflow_item_max items; for example, 8 items with a limit
                    // of 5 call RemoveRange(5, 3).
                    workflowData.WorkFlowList.RemoveRange(m_TargetModelInfo.Workflow_item_max, (workflowData.WorkFlowList.Count - m_TargetModelInfo.Workflow_item_max));
                }
                if (workflowData.WorkFlowList != null)
                {
                    for (int i = 0; (workflowData.WorkFlowList.Count > i); i++)
                    {
                        // Items whose itemDataList is null skip both the flag change and the list
                        // trimming.
                        if (workflowData.WorkFlowList[i].itemDataList != null)
                        {
                            if (m_TargetDeviceValue.SupportType == DeviceSettingsValue.SUPPORT_TYPE.FMAX)
                            {
                                // Same read-change-assign pattern: the item is copied out, its
                                // flag set, and written back at index i.
                                WorkflowSettingsValue.WorkflowData WorkflowData = new WorkflowSettingsValue.WorkflowData();
                                WorkflowData = workflowData.WorkFlowList[i];
                                WorkflowData.bNewItem = WorkflowSettingsValue.OnOff.OFF;
                                workflowData.WorkFlowList[i] = WorkflowData;
                            }
                            else if (m_TargetDeviceValue.SupportType == DeviceSettingsValue.SUPPORT_TYPE.FAMILY_DA && (workflowData.WorkFlowList[i].bNewItem == WorkflowSettingsValue.OnOff.OFF))
                            {
                                // FAMILY_DA devices get the flag set to ON only where it is OFF;
                                // other device types leave it untouched.
                                WorkflowSettingsValue.WorkflowData WorkflowData = new WorkflowSettingsValue.WorkflowData();
                                WorkflowData = workflowData.WorkFlowList[i];
                                WorkflowData.bNewItem = WorkflowSettingsValue.OnOff.ON;
                                workflowData.WorkFlowList[i] = WorkflowData;
                            }
                            //Check whether we have to reduce the number of itemDataList
                            if (workflowData.WorkFlowList[i].itemDataList.Count > m_TargetModelInfo.Workflow_itemlist_max)
                            {
                                // Keeps the first Workflow_itemlist_max strings of the item's
                                // list.
                                workflowData.WorkFlowList[i].itemDataList.RemoveRange(m_TargetModelInfo.Workflow_itemlist_max, (workflowData.WorkFlowList[i].itemDataList.Count - m_TargetModelInfo.Workflow_itemlist_max));
                            }
                        }
                    }
                }

                // Uses Support_Type, a different member from the supportType checked above, to
                // decide whether item strings are cut.
                if (m_TargetModelInfo.Support_Type == SupportModels.SupportModels.SupportType.FMAX)
                {
                    if (workflowData.WorkFlowList != null)
                    {
                        for (int position = 0; (workflowData.WorkFlowList.Count > position); position++)
                        {
                            if (workflowData.WorkFlowList[position].itemDataList != null)
                            {
                                for (int itemsub = 0; (workflowData.WorkFlowList[position].itemDataList.Count > itemsub); itemsub++)
                                {
                                    if (workflowData.WorkFlowList[position].itemDataList[itemsub].Length > m_TargetModelInfo.Workflow_itemlist_maxString)
                                    {
                                        // Each string longer than Workflow_itemlist_maxString is
                                        // cut to that many characters from its start.
                                        workflowData.WorkFlowList[position].itemDataList[itemsub] = workflowData.WorkFlowList[position].itemDataList[itemsub].Remove(m_TargetModelInfo.Workflow_itemlist_maxString);
                                    }
                                }
                            }
                        }
                    }
                }                                
            }
        }

        /// <summary>
        /// Prepares the converted workflows for sending; before ConvertData the working list is
        /// empty, so the loop does nothing.
        /// </summary>
        public void GenerateDataforSet()
        {
            foreach (WorkflowSettingsValue workflowData in m_lstWorkflowSettingsValueCopy)
            {
                // Every workflow gets WorkflowNumber -1, whatever number it had.
                workflowData.WorkflowNumber = -1;

                if (m_DeviceAuthentication == AuthenticationStatus.USER_INFO_AUTHENTICATED && m_TargetModelInfo.supportType == SELLELOR.Data.SupportModels.SupportModels.SupportType.SELLELOR)
                {
                    workflowData.PublicityData = WorkflowSettingsValue.Publicity.PUBLICITY_OWNER;
                }
                // Null owner names become empty first, so the Equals call on OwnerName below
                // cannot meet null.
                if (workflowData.LoginPassword == null) workflowData.LoginPassword = String.Empty;
                if (workflowData.OwnerName == null) workflowData.OwnerName = String.Empty;

                // Under user-info authentication the owner is cleared, FMAX models become public,
                // and the device's authentication type is set to BASIC; this write repeats
                // harmlessly on each iteration.
                if (m_DeviceAuthentication == AuthenticationStatus.USER_INFO_AUTHENTICATED)
                {
                    workflowData.OwnerName = String.Empty;
                    if (m_TargetModelInfo.supportType == SELLELOR.Data.SupportModels.SupportModels.SupportType.FMAX) workflowData.PublicityData = WorkflowSettingsValue.Publicity.PUBLICITY_PUBLIC;
                    DeviceSettingsValue.CommunicationSettings CommunicationData = m_TargetDeviceValue.CommunicationData;
                    CommunicationData = m_TargetDeviceValue.CommunicationData;
                    CommunicationData.authtype = DeviceSettingsValue.AUTHENTICATION_TYPE.AUTHENTICATION_BASIC;
                    // The communication settings are read into a local, changed and assigned back
                    // so the new type is stored on m_TargetDeviceValue.
                    m_TargetDeviceValue.CommunicationData = CommunicationData;
                }
                else if((m_TargetDeviceValue.CommunicationData.authtype == DeviceSettingsValue.AUTHENTICATION_TYPE.AUTHENTICATION_BASIC || m_TargetDeviceValue.CommunicationData.authtype == DeviceSettingsValue.AUTHENTICATION_TYPE.AUTHENTICATION_GSSAPI) && workflowData.OwnerName.Equals(String.Empty))
                {
                    // Only when not user-info authenticated: an empty owner is filled with the
                    // connection's user name for BASIC or GSSAPI authentication.
                    workflowData.OwnerName = m_TargetDeviceValue.CommunicationData.strUserName;
                }

                if (m_TargetDeviceValue.SupportType == DeviceSettingsValue.SUPPORT_TYPE.FMAX)
                {
                    // Runs after the owner rules above, so for FMAX devices using device
                    // authentication the owner ends as null even if it was just filled.
                    if (m_TargetDeviceValue.CommunicationData.authtype == DeviceSettingsValue.AUTHENTICATION_TYPE.AUTHENTICATION_DEVICE)
                        workflowData.OwnerName = null;
                }
                if (m_TargetDeviceValue.SupportType == DeviceSettingsValue.SUPPORT_TYPE.FMAX)
                {
                    // Public workflows on FMAX devices carry no share password.
                    if (workflowData.PublicityData == WorkflowSettingsValue.Publicity.PUBLICITY_PUBLIC)
                    {
                        workflowData.SharePassword = String.Empty;
                    }
                }
                if (m_TargetDeviceValue.SupportType == DeviceSettingsValue.SUPPORT_TYPE.FMAX)
                {
                    // Strips square brackets, so "[fe80::1]" becomes "fe80::1".
                    workflowData.IPAddress = workflowData.IPAddress.Replace("[", "");
                    workflowData.IPAddress = workflowData.IPAddress.Replace("]", "");
                }

                // Both flags are set on every workflow, whatever branch ran above.
                workflowData.WorkflowPasswordSpecified = true;
                workflowData.LoginUserPasswordSpecified = true;
            }
        }
        #endregion

        #region GetterSetter

        /// <summary>
        /// Returns the working list itself, not a copy; for non-FMAX models it is the caller's
        /// input list.
        /// </summary>
        public List<WorkflowSettingsValue> lstWorkflowSettingsValue
        {
            get { return m_lstWorkflowSettingsValueCopy; }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Returns the same list object as lstWorkflowSettingsValue.
        /// </summary>
        public List<WorkflowSettingsValue> getOriginalCopy()
        {
            return m_lstWorkflowSettingsValueCopy;
        }
        #endregion

        #region Private Methods
        private void getTargetModelInfo()
        {
            // Rebuilt on each ConvertData call from the device's base model name; all limits and
            // model flags used in conversion come from this object.
            m_TargetModelInfo = new SupportModels.SupportModels(m_TargetDeviceValue.BaseModelName);
        }
        #endregion
    }
}
