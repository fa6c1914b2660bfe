// Stand-in for the device plug-ins' input checkers (CommonDeviceProperties.TextBoxValueChecker and its
// kinds): a checker tests the text of the boxes registered with it; a box that fails is marked with the
// checker's description (an error icon beside it) and gets the focus.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Fenvevo.Device.Applications.CommonDeviceProperties.CharSets;

namespace Fenvevo.Device.Applications.CommonDeviceProperties
{
    public abstract class TextBoxValueChecker
    {
        private readonly List<TextBox> boxes = new List<TextBox>();
        private readonly ErrorProvider errorProvider = new ErrorProvider();

        public abstract bool CheckValue(string s);

        /// <summary>Tells what a valid value is; shown at a box that fails.</summary>
        public virtual string ValueDescription
        {
            get { return LocalizeManager.GetLocalized("incorrectValue"); }
        }

        public void RegisterTextBox(TextBox box)
        {
            boxes.Add(box);
        }

        /// <summary>
        /// Checks every registered box. Unless silent, each box that fails is marked and the first
        /// one gets the focus; a box that passes is cleared. True when all pass.
        /// </summary>
        public bool CheckAllAndAlarm(bool silent)
        {
            bool result = true;
            foreach (TextBox box in boxes)
            {
                bool valid = CheckValue(box.Text);
                if (!silent)
                {
                    errorProvider.SetError(box, valid ? string.Empty : ValueDescription);
                    if (!valid && result)
                    {
                        box.Focus();
                    }
                }
                result &= valid;
            }
            return result;
        }
    }

    /// <summary>The text must not be empty.</summary>
    public class EmptyStringEditBoxChecker : TextBoxValueChecker
    {
        public override string ValueDescription
        {
            get { return LocalizeManager.GetLocalized("emptyValue"); }
        }

        public override bool CheckValue(string s)
        {
            return !string.IsNullOrEmpty(s) && s.Trim().Length > 0;
        }
    }

    /// <summary>Every character must belong to the character set.</summary>
    public class TextBoxValueCharSetChecker : TextBoxValueChecker
    {
        private readonly CharPatterns pattern;

        public TextBoxValueCharSetChecker(CharPatterns pattern)
        {
            this.pattern = pattern;
        }

        public override bool CheckValue(string s)
        {
            foreach (char c in s ?? string.Empty)
            {
                if (char.IsControl(c))
                {
                    return false;
                }
                if (pattern == CharPatterns.EuropeLatinKeyboardOn && c > '\u00FF')
                {
                    return false;
                }
            }
            return true;
        }
    }

    /// <summary>One e-mail address.</summary>
    public class MailTextBoxCheker : TextBoxValueChecker
    {
        private static readonly Regex mailPattern = new Regex(@"^[^@\s,;]+@[^@\s,;]+\.[^@\s,;]+$");

        public override string ValueDescription
        {
            get { return LocalizeManager.GetLocalized("incorrectEmail"); }
        }

        public override bool CheckValue(string s)
        {
            return !string.IsNullOrEmpty(s) && mailPattern.IsMatch(s);
        }
    }

    /// <summary>
    /// Text of at most maxBytes bytes in the device's single-byte code page (a character outside it counts
    /// two); empty text passes only when allowEmpty. The description, when given, replaces the default.
    /// </summary>
    public class B1Cheker : TextBoxValueChecker
    {
        private readonly int maxBytes;
        private readonly bool allowEmpty;
        private readonly string description;

        public B1Cheker(int maxBytes, bool allowEmpty, string description)
        {
            this.maxBytes = maxBytes;
            this.allowEmpty = allowEmpty;
            this.description = description;
        }

        public override string ValueDescription
        {
            get { return description ?? string.Format(LocalizeManager.GetLocalized("maxLength"), maxBytes); }
        }

        public override bool CheckValue(string s)
        {
            if (string.IsNullOrEmpty(s))
            {
                return allowEmpty;
            }
            int bytes = 0;
            foreach (char c in s)
            {
                bytes += c > '\u00FF' ? 2 : 1;
            }
            return bytes <= maxBytes;
        }
    }

    /// <summary>Which input rules the user interface language needs.</summary>
    public static class LocaleChecker
    {
        public static bool IsJapanChineseKorean
        {
            get
            {
                string language = CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;
                return language == "ja" || language == "zh" || language == "ko";
            }
        }

        /// <summary>The account sub-name (the reading of the name) is used with those languages only.</summary>
        public static bool IsSubnameAvailable
        {
            get { return IsJapanChineseKorean; }
        }
    }

    /// <summary>Compares text with its digit runs taken as numbers ("PC2" before "PC10").</summary>
    public class NaturalComparer : IComparer<string>
    {
        public int Compare(string x, string y)
        {
            if (x == null || y == null)
            {
                return string.Compare(x, y, StringComparison.CurrentCultureIgnoreCase);
            }
            int i = 0, j = 0;
            while (i < x.Length && j < y.Length)
            {
                if (char.IsDigit(x[i]) && char.IsDigit(y[j]))
                {
                    int si = i, sj = j;
                    while (i < x.Length && char.IsDigit(x[i])) i++;
                    while (j < y.Length && char.IsDigit(y[j])) j++;
                    string nx = x.Substring(si, i - si).TrimStart('0');
                    string ny = y.Substring(sj, j - sj).TrimStart('0');
                    int c = nx.Length != ny.Length ? nx.Length.CompareTo(ny.Length) : string.CompareOrdinal(nx, ny);
                    if (c != 0) return c;
                }
                else
                {
                    int c = string.Compare(x[i].ToString(), y[j].ToString(), StringComparison.CurrentCultureIgnoreCase);
                    if (c != 0) return c;
                    i++;
                    j++;
                }
            }
            return (x.Length - i).CompareTo(y.Length - j);
        }
    }
}
