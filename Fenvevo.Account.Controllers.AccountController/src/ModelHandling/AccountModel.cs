/*
 * Reads the model catalogue from conf\AccountModels.xml under the application's base folder, once
 * and lazily, into a static dictionary keyed by model name; GetModel then answers from that
 * dictionary or returns null. Each Model element's attributes map onto the properties. Flags are
 * true only for the exact text "true", and the generation and the numbers are parsed strictly, so
 * a missing or malformed attribute throws during loading. Comma lists drop empty entries.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Xml;

namespace Fenvevo.Account.Controllers.AccountController.ModelHandling
{
    /// <summary>
    /// What the account management knows of a device model, read from conf\AccountModels.xml in
    /// the program's folder: one Model element per model name.
    /// </summary>
    public class AccountModel
    {
        public enum DeviceGenerations
        {
            Unknown = 0, Previous, Fiona1, Fiona2, MP2345, MP78910, Shodan, SF, DDST, PRODUCTION, COLORLASERMFP, DC, MFP, TP, IMAGERUNNERADVANCE
        }

        private const string MODEL_FILENAME = "AccountModels.xml";
        /// <summary>
        /// Null until the first GetModel with a non-null name; it is filled under the lock and not
        /// changed afterwards.
        /// </summary>
        private static Dictionary<string, AccountModel> models;

        public string ModelName { get; private set; }
        /// <summary>Name of the account controller of the model's generation (e.g. BRAVALIA).</summary>
        public string Controller { get; private set; }
        public DeviceGenerations DeviceGeneration { get; private set; }
        public bool IsMFP { get; private set; }
        public bool IsColor { get; private set; }
        /// <summary>The device keeps the account names (captions) itself.</summary>
        public bool Caption { get; private set; }
        public int MaxAccount { get; private set; }
        public int MediaCounters { get; private set; }
        public int FaxPorts { get; private set; }
        public int CountLimitMax { get; private set; }
        public List<string> Media_Size { get; private set; }
        public List<string> Media_Type { get; private set; }
        public List<string> Supportlist_balance { get; private set; }
        public bool CanBeSource { get; private set; }
        public bool CanBeDestination { get; private set; }

        /// <summary>The model of that name, or null when it is not in the model data.</summary>
        public static AccountModel GetModel(string modelName)
        {
            // A null name returns null without touching or loading the catalogue.
            if (modelName == null) return null;
            lock (typeof(AccountModel))
            {
                // If Load throws, models stays null, so the next call tries the file again.
                if (models == null) models = Load();
            }
            AccountModel model;
            // The dictionary uses the default ordinal comparer, so model names must match case
            // exactly.
            return models.TryGetValue(modelName, out model) ? model : null;
        }

        private static Dictionary<string, AccountModel> Load()
        {
            Dictionary<string, AccountModel> loaded = new Dictionary<string, AccountModel>();
            FileInfo file = new FileInfo(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "conf", MODEL_FILENAME));
            if (!file.Exists)
            {
                // The message is a localisation key and the file name is the full path that was
                // looked for.
                throw new FileNotFoundException("exc_user_file_not_found", file.FullName);
            }
            XmlDocument document = new XmlDocument();
            // With no resolver, the loader fetches no external DTDs or entities.
            document.XmlResolver = null;
            document.Load(file.FullName);
            foreach (XmlElement e in document.SelectNodes("/AccountModels/Model"))
            {
                AccountModel model = new AccountModel();
                model.ModelName = e.GetAttribute("name");
                model.Controller = e.GetAttribute("controller");
                // Enum.Parse is case-sensitive; an empty or unknown generation throws
                // ArgumentException. A missing numeric attribute reads as "" and makes int.Parse
                // throw FormatException.
                model.DeviceGeneration = (DeviceGenerations)Enum.Parse(typeof(DeviceGenerations), e.GetAttribute("generation"));
                // Any other spelling, such as "True", reads as false.
                model.IsMFP = e.GetAttribute("mfp") == "true";
                model.IsColor = e.GetAttribute("color") == "true";
                model.Caption = e.GetAttribute("caption") == "true";
                model.MaxAccount = int.Parse(e.GetAttribute("maxAccount"));
                model.MediaCounters = int.Parse(e.GetAttribute("mediaCounters"));
                model.FaxPorts = int.Parse(e.GetAttribute("faxPorts"));
                model.CountLimitMax = int.Parse(e.GetAttribute("countLimitMax"));
                model.Media_Size = List(e.GetAttribute("mediaSizes"));
                model.Media_Type = List(e.GetAttribute("mediaTypes"));
                model.Supportlist_balance = List(e.GetAttribute("balance"));
                model.CanBeSource = e.GetAttribute("canBeSource") == "true";
                model.CanBeDestination = e.GetAttribute("canBeDestination") == "true";
                // A later element with the same name replaces the earlier one.
                loaded[model.ModelName] = model;
            }
            return loaded;
        }

        private static List<string> List(string value)
        {
            // Example "A4,,A3" gives ["A4", "A3"] and a missing attribute gives an empty list.
            // Spaces are kept, so "A4, A3" gives " A3".
            return new List<string>(value.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries));
        }
    }
}
