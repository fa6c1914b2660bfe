using System.Collections.Generic;
using Fenvevo.Account.Controllers.AccountController;
using Fenvevo.Account.Controllers.AccountController.ModelHandling;
using Fenvevo.Device.Data.DeviceInfoData;

namespace Fenvevo.Account.Applications.AccountProperties
{
    /// <summary>
    /// Ids of the device accounting settings shown in the property dialog.
    /// </summary>
    public static class AccountProperty
    {
        /// <summary>The media type of each media counter (a list, one entry per counter).</summary>
        public const int ID_MEDIA_TYPES_LIST = 1;

        /// <summary>The paper size of each media counter (a list, one entry per counter).</summary>
        public const int ID_MEDIA_SIZES_LIST = 2;
    }

    /// <summary>
    /// The media counters of the accounting settings: each counts the pages of one paper size and
    /// media type.
    /// </summary>
    public static class AccountPropertyController
    {
        /// <summary>The media counters a device can have, numbered from 1.</summary>
        public static readonly List<int> MEDIA_COUNTERS = new List<int> { 1, 2, 3, 4, 5 };

        /// <summary>The media counters the device's model supports (the first ones); none for an unknown model.</summary>
        public static List<int> GetSupportedMediaCounters(string deviceId)
        {
            List<int> supported = new List<int>();
            AccountModel model = AccountController.GetDeviceModel(DeviceInfoMemoryDB.GetCorrectModelName(deviceId));
            if (model != null)
            {
                foreach (int counter in MEDIA_COUNTERS)
                {
                    if (counter <= model.MediaCounters)
                    {
                        supported.Add(counter);
                    }
                }
            }
            return supported;
        }
    }
}
