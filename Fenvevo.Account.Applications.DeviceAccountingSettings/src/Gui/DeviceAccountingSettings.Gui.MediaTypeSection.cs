/*
 * A property section that edits two per-counter account lists, media types and media sizes,
 * through one MediaTypePanel row per media counter. InitSectionEntity declares both list
 * properties and hides the rows the device does not support. RenderPropertyValue copies each
 * incoming list into a working field, binds localized choices into the matching combo box of every
 * row, selects the row's stored value and subscribes to the row events. When the user changes a
 * row, the handlers write the selection into the working list at the row's position and mark the
 * property changed, and GetPropertyValue hands those working lists back.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Fenvevo.Core.Common.Gui;
using Fenvevo.Device.Applications.CommonDeviceProperties;
using Fenvevo.Account.Applications.AccountProperties;
using log4net;
using Fenvevo.Account.Applications.AccountInfo;

namespace Fenvevo.Account.Applications.DeviceAccountingSettings.Gui
{
    public partial class MediaTypeSection : PropSectionControl
    {
        public const string SECTION_ID = "MediaType";

        private static readonly ILog logger = LogManager.GetLogger("fenvevo.log");

        private string sectionId;

        private List<string> listMediaTypes;
        private List<string> listMediaSizes;

        public MediaTypeSection()
        {
            sectionId = SECTION_ID;
            InitializeComponent();

            MediaTypePanel mediaTypePanel = null;

            // One row per entry in MEDIA_COUNTERS, numbered from 1. BringToFront after Dock Top
            // puts each new row at the front of the z-order, so it docks below the earlier rows
            // and they read 1, 2, 3 downward; the highest-numbered row also ends up first in
            // pnlMediaType.Controls.
            for (int i = 1; i <= AccountPropertyController.MEDIA_COUNTERS.Count; i++)
            {
                mediaTypePanel = new MediaTypePanel(i);
                mediaTypePanel.Parent = pnlMediaType;
                mediaTypePanel.Dock = DockStyle.Top;
                pnlMediaType.Controls.Add(mediaTypePanel);
                mediaTypePanel.BringToFront();
            }

            // Sizes the holder to end at the last row's bottom edge, so every row shows until some
            // are hidden.
            pnlMediaType.Height = mediaTypePanel.Bottom;
            cpnlSection.PanelExpanding += cpnlSection_OnPanelExpanding;

            NormalizeSize();
        }

        public override string SectionId
        {
            get
            {
                return sectionId;
            }
            set
            {
                sectionId = value;
            }
        }

        public override Panel SectionPanel
        {
            get
            {
                return cpnlSection;
            }
        }

        protected override Panel FlowPanel
        {
            get
            {
                return flowPanel;
            }
        }

        protected override SectionEntity InitSectionEntity()
        {
            SectionEntity mediaListsSection = new SectionEntity();

            ListPropertyEntity mediaTypesListPropertyEntity = new ListPropertyEntity(AccountProperty.ID_MEDIA_TYPES_LIST);
            ListPropertyEntity mediaSizesListPropertyEntity = new ListPropertyEntity(AccountProperty.ID_MEDIA_SIZES_LIST);

            pnlMediaType.Tag = AccountProperty.ID_MEDIA_TYPES_LIST;

            string[] selectedIds = AccountInfo.AccountInfo.Instance.SelectedIds.ToArray();

            mediaListsSection.AddProperties(new ListPropertyEntity[] { mediaTypesListPropertyEntity, mediaSizesListPropertyEntity });

            // Without a device id all rows stay visible; with one, rows numbered above the
            // device's supported counter count are hidden.
            if (!string.IsNullOrEmpty(DeviceId))
            {
                HideUnsupportedMediaCounters(this.GetSupportedMediaCounters(DeviceId));
            }
            return mediaListsSection;
        }

        /// <summary>
        /// Returns the working lists that the row handlers edit, so the user's current selections
        /// are what gets read back.
        /// </summary>
        protected override object GetPropertyValue(PropertyEntity property)
        {
            if (property.PropertyID == AccountProperty.ID_MEDIA_TYPES_LIST)
            {
                return listMediaTypes;
            }

            if (property.PropertyID == AccountProperty.ID_MEDIA_SIZES_LIST)
            {
                return listMediaSizes;
            }

            return base.GetPropertyValue(property);
        }

        protected override void RenderPropertyValue(PropertyEntity property)
        {
            logger.Debug( "DeviceAccountSettings.MediaTypeSection.RenderPropertyValue");

            ListPropertyEntity listEntry = property as ListPropertyEntity;

            if (listEntry != null)
            {
                // Value holds the selected entry per counter. A copy is kept so the handlers can
                // overwrite entries by row without touching the entity's list. A null value, or
                // one that is not a string list, leaves the working field null.
                List<string> listPropertyValues = listEntry.Value as List<string>;
                List<string> tempList = null;
                if (listPropertyValues != null)
                {
                    tempList = new List<string>(listPropertyValues);
                }
                
                if (property.PropertyID == AccountProperty.ID_MEDIA_TYPES_LIST)
                {
                    listMediaTypes = tempList;
                }

                if (property.PropertyID == AccountProperty.ID_MEDIA_SIZES_LIST)
                {
                    listMediaSizes = tempList;
                }

                try
                {
                    int i = 0;
                    foreach (string s in listEntry.Values)
                    {
                        logger.DebugFormat("DeviceAccountSettings.MediaTypeSection.RenderPropertyValue: listEntry.Values[{0}]: {1}", i++, s);
                    }
                }
                catch { }

                // Values holds the choices offered in every row; each is paired with its localized
                // display text.
                IList<LocalizedString> locList = LocalizeManager.Instance.getLocalizedObjectsList(listEntry.Values);
                try
                {
                    int i = 0;
                    foreach (LocalizedString s in locList)
                    {
                        logger.DebugFormat("DeviceAccountSettings.MediaTypeSection.RenderPropertyValue: locList.Values[{0}]: {1} => {2}", i++, s.Original, s.Localized);
                    }
                }
                catch { }
                foreach (Control ctrl in pnlMediaType.Controls)
                {
                    // Each row gets its own copy of the choices, since combo boxes bound to the
                    // same list object share one binding position and would change selection
                    // together. The copy also keeps the CUSTOM replacement below local to this
                    // row.
                    LocalizedString[] locListArr = new LocalizedString[locList.Count];
                    locList.CopyTo(locListArr, 0);
                    List<LocalizedString> customLocList = new List<LocalizedString>(locListArr);
                    if (ctrl is MediaTypePanel)
                    {
                        MediaTypePanel mediaTypeTemplate = ctrl as MediaTypePanel;

                        Control[] foundCtrl = null;

                        if (mediaTypeTemplate != null)
                        {
                            if (property.PropertyID == AccountProperty.ID_MEDIA_TYPES_LIST)
                            {
                                foundCtrl = mediaTypeTemplate.Controls.Find(MediaTypePanel.MediaTypeControlName, true);
                            }

                            if (property.PropertyID == AccountProperty.ID_MEDIA_SIZES_LIST)
                            {
                                foundCtrl = mediaTypeTemplate.Controls.Find(MediaTypePanel.PaperSizeControlName, true);
                            }
                        }

                        if (foundCtrl != null && foundCtrl.Length > 0)
                        {
                            if (listEntry.Value is List<string>)
                            {
                                if (!MultiSetStyle && property.PropertyID == AccountProperty.ID_MEDIA_TYPES_LIST)
                                {
                                    // When not in multi-set style, the last eight media type
                                    // choices become custom slots. With 20 choices, i runs from 12
                                    // to 19, and i - 20 + 9 gives CUSTOM1 to CUSTOM8; each slot is
                                    // shown with the raw entry from Values at that position.
                                    for (int i = customLocList.Count - 8; i < customLocList.Count; i++)
                                    {
                                        var customString = "CUSTOM" + (i - customLocList.Count + 9).ToString();
                                        var lString = new LocalizedString(customString);
                                        lString.Localized = listEntry.Values[i];
                                        try
                                        {
                     logger.DebugFormat("DeviceAccountSettings.MediaTypeSection.RenderPropertyValue:[{2}] original: {0} => {1}", customLocList[i].Original, lString.Original, i);
                     logger.DebugFormat("DeviceAccountSettings.MediaTypeSection.RenderPropertyValue:[{2}] localized: {0} => {1}", customLocList[i].Localized, lString.Localized, i);
                                        }
                                        catch { }
                                        customLocList[i] = lString;
                                    }
                                }
                                // Rows are numbered from 1, so row 3 reads element 2; the string
                                // is matched against the Original value member of the bound items.
                                string selectedValue = (listEntry.Value as List<string>)[mediaTypeTemplate.ConterIndex - 1];
                                setComboBoxValues(foundCtrl[0] as ComboBox, customLocList, selectedValue);
                            }
                            else
                            {
                                // Without a per-counter list, the choices are bound with nothing
                                // selected.
                                setComboBoxValues(foundCtrl[0] as ComboBox, customLocList, null);
                            }
                        }
                    }

                    base.RenderPropertyValue(property);

                    // Cleared after binding because changing a combo box selection raises the row
                    // events, and handlers subscribed by an earlier render would otherwise mark
                    // the property changed.
                    property.IsChanged = false;
                    property.IsPropertyRendered = true;
                }

            }

            // Subscribes each row to the handler for the list being rendered: media type events
            // for the types list, paper size events for the sizes list.
            foreach (Control ctrl in pnlMediaType.Controls)
            {
                if (ctrl is MediaTypePanel)
                {
                    MediaTypePanel mediaTypeTemplate = ctrl as MediaTypePanel;
                    if (mediaTypeTemplate != null)
                    {
                        if (property.PropertyID == AccountProperty.ID_MEDIA_TYPES_LIST)
                        {
                            mediaTypeTemplate.MediaTypeChanged += new MediaTypePanel.MediaTypeChangedEventHandler(newPanel_MediaTypeChanged);
                        }
                        else if (property.PropertyID == AccountProperty.ID_MEDIA_SIZES_LIST)
                        {
                            mediaTypeTemplate.PaperSizeChanged += new MediaTypePanel.PaperSizeChangedEventHandler(newPanel_PaperSizeChanged);
                        }
                    }
                }
            }
        }


        /// <summary>
        /// id is the panel's row number, so row 1 writes element 0 of the working list; the
        /// property is marked changed even when there is no working list.
        /// </summary>
        private void newPanel_MediaTypeChanged(int id, object sender, EventArgs e)
        {
            if (listMediaTypes != null)
            {
                listMediaTypes[id - 1] = GetSelectedItemAsString(sender as ComboBox);
            }
            SetChanged(AccountProperty.ID_MEDIA_TYPES_LIST);
        }

        private void newPanel_PaperSizeChanged(int id, object sender, EventArgs e)
        {
            if (listMediaSizes != null)
            {
                listMediaSizes[id - 1] = GetSelectedItemAsString(sender as ComboBox);
            }
            SetChanged(AccountProperty.ID_MEDIA_SIZES_LIST);
        }
        
        /// <summary>
        /// Returns the selected value of the bound item, or null when there is no box, no
        /// selection, or the value is not a string.
        /// </summary>
        public static string GetSelectedItemAsString(ComboBox cb)
        {
            if (cb != null && cb.SelectedValue != null && cb.SelectedValue is string)
            {
                return (string)cb.SelectedValue;
            }
            return null;
        }

        /// <summary>
        /// Marks the property as changed and notifies the owning sections dialog
        /// </summary>
        /// <param name="propertyKey"></param>
        private void SetChanged(int propertyKey)
        {
            PropertyEntity prop = GetPropertyById(propertyKey);
            if (prop != null)
            {
                prop.IsChanged = true;
            }

            // Only a SectionsDialog owner is notified; other owners see just the IsChanged flag.
            if (Owner is SectionsDialog)
            {
                ((SectionsDialog)Owner).NotifyAboutPropertyChanged(prop);
            }
        }

        /// <summary>
        /// DataSource is set before ValueMember and DisplayMember, so items compare by Original and
        /// display Localized. An int selects by 1-based position (2 selects index 1), any other
        /// value selects the item whose Original equals its string form, and null clears the
        /// selection. Any exception is logged at debug level and swallowed.
        /// </summary>
        public void setComboBoxValues(ComboBox box, System.Collections.IEnumerable locList, object selectedValue)
        {
            try
            {
                box.DataSource = locList;
                box.ValueMember = "Original";
                box.DisplayMember = "Localized";

                if (selectedValue != null)
                {
                    if (selectedValue is int)
                    {
                        box.SelectedIndex = (int)selectedValue - 1;
                    }
                    else
                    {
                        box.SelectedValue = selectedValue.ToString();
                    }
                }
                else
                {
                    box.SelectedIndex = -1;
                }

            }
            catch (Exception e)
            {
                logger.Debug("DeviceAccountingSettings.setComboBoxValues", e);
            }
        }


        /// <summary>
        /// Hides rows numbered above the given count and shrinks the holder to the top of the last
        /// row hidden. Controls lists the highest-numbered row first, so with four rows and two
        /// supported, rows 4 and 3 are hidden and the holder ends at row 3's top.
        /// </summary>
        public void HideUnsupportedMediaCounters(int mediaTypeCounters)
        {
            foreach (Control ctrl in pnlMediaType.Controls)
            {
                MediaTypePanel mediaTypeTemplate = ctrl as MediaTypePanel;

                if (mediaTypeTemplate.ConterIndex > mediaTypeCounters)
                {
                    mediaTypeTemplate.Visible = false;
                    pnlMediaType.Height = mediaTypeTemplate.Top;
                }
            }
        }

        /// <summary>
        /// Returns how many counters the device supports, which is then compared with the 1-based
        /// row numbers.
        /// </summary>
        public int GetSupportedMediaCounters(string deviceId)
        {
            List<int> supported = AccountPropertyController.GetSupportedMediaCounters(deviceId);
            return supported.Count;
        }
    }
}
