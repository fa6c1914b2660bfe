// Stand-in for the device plug-ins' character sets (CommonDeviceProperties.CharSets): which characters a
// device accepts in a text field.
namespace Fenvevo.Device.Applications.CommonDeviceProperties.CharSets
{
    public enum CharPatterns
    {
        /// <summary>Any printable character (no control characters).</summary>
        U2,
        /// <summary>Printable characters of the Latin-1 range, as typed on a European keyboard.</summary>
        EuropeLatinKeyboardOn,
        /// <summary>Printable characters, including the Japanese, Chinese and Korean scripts.</summary>
        JapaneseChineseKoreanKeyboardOn
    }
}
