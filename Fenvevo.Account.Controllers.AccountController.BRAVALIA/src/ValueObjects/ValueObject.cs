/*
 * Defines five int-backed enums for print permission, security mode, fax port restriction, error
 * reports and cancel settings, each with a -1 member for values that cannot be read.
 */
using System.Xml.Serialization;

namespace Fenvevo.Account.Controllers.AccountController.ValueObjects
{
/*
    ミス発生時返信報告処理で読みこむアクセス権情報
*/

    // 読めないものはUnknownとして扱う
    public enum printPermittions{
        Prohibit    = 0x00,     // 印刷禁止
        Permit      = 0x01,     // 印刷許可
        Unknown     = -1        // 謎の値
    }

    // 読めないものはUnknownとして扱う
    public enum securityModes{
        Normal      = 0x00,     // "0":通常
        Strong      = 0x01,     // "1":強化
        Unknown     = -1        // 謎の値
    }

    // 読めないものはUnknownとして扱う
    public enum faxPortRestrictions{
        Unknouwn            = -1,
        No_Restriction      = 0x00,     // 制限なし
        /// <summary>
        /// No member equals 1, so casting 1 to this enum gives an unnamed value whose ToString is
        /// just the digit.
        /// </summary>
        Inhibition_Port1    = 0x02,     // 送信禁止1
        Inhibition_Port2    = 0x03      // 送信禁止2
    }

    //返信報告非可視メモリ内容区分
    public enum errorReports{
        Illegal_OFF_Exceed_OFF     = 0x00,
        Illegal_ON_Exceed_OFF      = 0x01,
        Illegal_OFF_Exceed_ON      = 0x02,
        Illegal_ON_Exceed_ON       = 0x03,
        /// <summary>
        /// These reuse 0 to 3 from the Illegal/Exceed members, so comparisons and switch cannot
        /// tell the two groups apart, and ToString may return either name.
        /// </summary>
        notifyNone                 = 0x00,
        notifyMFP                  = 0x01,
        notifyMFPAndPrinter        = 0x02,
        notifyAll                  = 0x03,
        Unknown                    = -1,
    }

    //取消情報
    public enum errorCancels{
        Illegal_OFF_Exceeded_OFF        = 0x00,
        Illegal_ON_Exceeded_OFF_MFPAlert= 0x01,
        Illegal_OFF_Exceeded_Subsequently   = 0x02,
        Illegal_ON_Exceeded_Subsequently    = 0x03,
        Illegal_OFF_Exceeded_Immediately    = 0x04,
        Illegal_ON_Exceeded_Immediately     = 0x05,     
        /// <summary>
        /// The printl members share 0 to 5 with the Illegal members, so
        /// Illegal_ON_Exceeded_OFF_MFPAlert == printlAll is true.
        /// </summary>
        printlMFP                       = 0x00,
        printlAll                       = 0x01,
        printlMFP_CopyOnLimit           = 0x02,
        printlALL_CopyOnLimit           = 0x03,
        printlMFP_AllOnLimit            = 0x04,
        printlALL_AllOnLimit            = 0x05,
        Unknown                         = -1,
    }
}
