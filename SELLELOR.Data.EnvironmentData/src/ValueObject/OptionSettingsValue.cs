/*
 * Holds the single option flag that OptionSettings writes to and reads from the autolaunch
 * element.
 */
namespace SELLELOR.Data.EnvironmentData.ValueObject
{
    public class OptionSettingsValue
    {
        private bool bRegident;

        public OptionSettingsValue()
        {

        }

        public bool Regident
        {
            get { return bRegident; }
            set { bRegident = value; }
        }
    }
}
