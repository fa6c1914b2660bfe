/// <summary>
/// Supplies fixed text values for settings as string constants, grouped into one static class per
/// setting kind, with the part of each class name after PanelServiceController_ naming the kind.
/// Every constant's value is exactly its own identifier, so code can pass the identifier and match
/// received text by plain string equality. None of the classes holds state or has methods, so there
/// is no call order to keep. Because the members are const, each value is copied into calling code
/// at compile time, and editing a value here changes nothing in already built callers until they
/// are recompiled.
/// </summary>
public static class PanelServiceController_ORIGINAL_SIZE_TYPE
{
    
    /// <summary>
    /// The same "AUTO" text also appears in the paper size and zoom classes, so a bare string
    /// cannot show which class it came from; the setting kind has to be known from context, not
    /// from the value.
    /// </summary>
    public const string AUTO = "AUTO";
    
    public const string A3 = "A3";
    
    public const string A4 = "A4";
    
    public const string A4_R = "A4_R";
    
    public const string A5 = "A5";
    
    public const string A5_R = "A5_R";
    
    public const string A6 = "A6";
    
    public const string B4 = "B4";
    
    public const string B5 = "B5";
    
    public const string B5_R = "B5_R";
    
    public const string B6 = "B6";
    
    public const string B6_R = "B6_R";
    
    public const string LEDGER = "LEDGER";
    
    public const string LETTER = "LETTER";
    
    public const string LETTER_R = "LETTER_R";
    
    public const string LEGAL = "LEGAL";
    
    public const string STATEMENT = "STATEMENT";
    
    public const string STATEMENT_R = "STATEMENT_R";
    
    /// <summary>
    /// A C# identifier cannot begin with a digit, so names that start with a number carry a leading
    /// underscore, and the value keeps that underscore too: the text is "_11_X_15", not "11_X_15".
    /// The same holds for _8_5_X_13_5, _8K, _16K, _16K_R and _216_X_340 below.
    /// </summary>
    public const string _11_X_15 = "_11_X_15";
    
    public const string _8_5_X_13_5 = "_8_5_X_13_5";
    
    public const string OFICIO_II = "OFICIO_II";
    
    public const string FOLIO = "FOLIO";
    
    public const string _8K = "_8K";
    
    public const string _16K = "_16K";
    
    /// <summary>
    /// Pairs such as _16K and _16K_R, or A4 and A4_R, differ only by the _R suffix and are distinct
    /// values, so they must be compared whole: a prefix check for "_16K" would also match "_16K_R".
    /// </summary>
    public const string _16K_R = "_16K_R";
    
    public const string HAGAKI = "HAGAKI";
    
    public const string OUFUKU_HAGAKI = "OUFUKU_HAGAKI";
    
    /// <summary>
    /// CUSTOM is a single value here, while the paper size class also has CUSTOM_1 to CUSTOM_4, so
    /// a paper size value such as "CUSTOM_2" has no counterpart in this class.
    /// </summary>
    public const string CUSTOM = "CUSTOM";
    
    public const string ENVELOPE_MONARCH = "ENVELOPE_MONARCH";
    
    public const string ENVELOPE_10 = "ENVELOPE_10";
    
    public const string ENVELOPE_9 = "ENVELOPE_9";
    
    public const string ENVELOPE_6 = "ENVELOPE_6";
    
    public const string ENVELOPE_DL = "ENVELOPE_DL";
    
    public const string ENVELOPE_C5 = "ENVELOPE_C5";
    
    public const string EXECUTIVE = "EXECUTIVE";
    
    public const string B5_ISO = "B5_ISO";
    
    public const string YOUKEI_2 = "YOUKEI_2";
    
    public const string YOUKEI_4 = "YOUKEI_4";
    
    public const string _216_X_340 = "_216_X_340";
}

/// <summary>
/// Twenty tray names, with mailbox trays numbered 1 to 7 and finisher trays lettered A to C; each
/// is its own constant rather than a name built from an index, so every tray needs its own entry.
/// </summary>
public static class PanelServiceController_OUTPUT_BIN_TYPE
{
    
    public const string TOP_TRAY = "TOP_TRAY";
    
    public const string LEFT_TRAY = "LEFT_TRAY";
    
    public const string UPPER_LEFT = "UPPER_LEFT";
    
    public const string JOB_SEPARATOR = "JOB_SEPARATOR";
    
    public const string JOB_SEPARATOR_RIGHT = "JOB_SEPARATOR_RIGHT";
    
    public const string FINISHER_TRAY = "FINISHER_TRAY";
    
    public const string FINISHER_TRAY_A = "FINISHER_TRAY_A";
    
    public const string FINISHER_TRAY_B = "FINISHER_TRAY_B";
    
    public const string FINISHER_TRAY_C = "FINISHER_TRAY_C";
    
    public const string MAILBOX_TRAY_1 = "MAILBOX_TRAY_1";
    
    public const string MAILBOX_TRAY_2 = "MAILBOX_TRAY_2";
    
    public const string MAILBOX_TRAY_3 = "MAILBOX_TRAY_3";
    
    public const string MAILBOX_TRAY_4 = "MAILBOX_TRAY_4";
    
    public const string MAILBOX_TRAY_5 = "MAILBOX_TRAY_5";
    
    public const string MAILBOX_TRAY_6 = "MAILBOX_TRAY_6";
    
    public const string MAILBOX_TRAY_7 = "MAILBOX_TRAY_7";
    
    public const string INNER_FINISHER = "INNER_FINISHER";
    
    public const string LOWER_LEFT_TRAY = "LOWER_LEFT_TRAY";
    
    public const string FINISHER_TRAY_UPPER_LEFT = "FINISHER_TRAY_UPPER_LEFT";
    
    public const string FINISHER_TRAY_LEFT = "FINISHER_TRAY_LEFT";
}

/// <summary>
/// Only two values, with no NONE or AUTO entry in this class.
/// </summary>
public static class PanelServiceController_OUTPUT_FACE_TYPE
{
    
    public const string FACE_UP = "FACE_UP";
    
    public const string FACE_DOWN = "FACE_DOWN";
}

public static class PanelServiceController_OWNER_TYPE
{
    
    public const string LOCAL_USER = "LOCAL_USER";
    
    public const string NETWORK_USER = "NETWORK_USER";
}

/// <summary>
/// Six positions in a top row and a bottom row only; unlike the stamp position class, there is no
/// CENTER row, so text such as "CENTER_LEFT" has no match here even though it exists there.
/// </summary>
public static class PanelServiceController_PAGE_NUMBER_POSITION_TYPE
{
    
    public const string TOP_LEFT = "TOP_LEFT";
    
    public const string TOP_CENTER = "TOP_CENTER";
    
    public const string TOP_RIGHT = "TOP_RIGHT";
    
    public const string BOTTOM_LEFT = "BOTTOM_LEFT";
    
    public const string BOTTOM_CENTER = "BOTTOM_CENTER";
    
    public const string BOTTOM_RIGHT = "BOTTOM_RIGHT";
}

public static class PanelServiceController_PAGE_NUMBER_STYLE_TYPE
{
    
    public const string NONE = "NONE";
    
    public const string MODE_1 = "MODE_1";
    
    public const string MODE_P1 = "MODE_P1";
    
    public const string MODE_1_N = "MODE_1_N";
}

public static class PanelServiceController_PANEL_CATEGORY_TYPE
{
    
    public const string COPY = "COPY";
    
    public const string SEND = "SEND";
    
    public const string FAX = "FAX";
    
    public const string BOX_STORED = "BOX_STORED";
    
    public const string BOX_PRINT = "BOX_PRINT";
    
    public const string BOX_SEND = "BOX_SEND";
}

/// <summary>
/// This "OFF" is the same text as the OFF in the punch mode, staple position and single color mode
/// classes, so only the class it is taken from tells which setting it belongs to.
/// </summary>
public static class PanelServiceController_PANEL_LOCK_TYPE
{
    
    public const string OFF = "OFF";
    
    public const string PARTIAL_LOCK = "PARTIAL_LOCK";
    
    public const string FULL_LOCK = "FULL_LOCK";
}

public static class PanelServiceController_PANEL_PROGRAM_TYPE
{
    
    public const string DEFAULT_PROGRAM = "DEFAULT_PROGRAM";
    
    public const string USER_PROGRAM = "USER_PROGRAM";
}

public static class PanelServiceController_PAPER_DIRECTION_TYPE
{
    
    public const string R = "R";
    
    public const string E = "E";
}

/// <summary>
/// Shares most values with the original size class, but the sets differ: only this class has
/// ENVELOPE_C4, A3_WIDE, LEDGER_WIDE, _12_X_18 and CUSTOM_1 to CUSTOM_4, and it has no B6_R, so a
/// value valid in one class need not exist in the other.
/// </summary>
public static class PanelServiceController_PAPER_SIZE_TYPE
{
    
    public const string AUTO = "AUTO";
    
    public const string ENVELOPE_MONARCH = "ENVELOPE_MONARCH";
    
    public const string ENVELOPE_10 = "ENVELOPE_10";
    
    public const string ENVELOPE_DL = "ENVELOPE_DL";
    
    public const string ENVELOPE_C5 = "ENVELOPE_C5";
    
    public const string EXECUTIVE = "EXECUTIVE";
    
    public const string LETTER = "LETTER";
    
    public const string LETTER_R = "LETTER_R";
    
    public const string LEGAL = "LEGAL";
    
    public const string A4 = "A4";
    
    public const string A4_R = "A4_R";
    
    public const string B5 = "B5";
    
    public const string B5_R = "B5_R";
    
    public const string A3 = "A3";
    
    public const string B4 = "B4";
    
    public const string LEDGER = "LEDGER";
    
    public const string A5 = "A5";
    
    public const string A5_R = "A5_R";
    
    public const string A6 = "A6";
    
    public const string B6 = "B6";
    
    public const string ENVELOPE_9 = "ENVELOPE_9";
    
    public const string ENVELOPE_6 = "ENVELOPE_6";
    
    public const string B5_ISO = "B5_ISO";
    
    public const string CUSTOM = "CUSTOM";
    
    public const string ENVELOPE_C4 = "ENVELOPE_C4";
    
    public const string HAGAKI = "HAGAKI";
    
    public const string OUFUKU_HAGAKI = "OUFUKU_HAGAKI";
    
    public const string OFICIO_II = "OFICIO_II";
    
    public const string A3_WIDE = "A3_WIDE";
    
    public const string LEDGER_WIDE = "LEDGER_WIDE";
    
    public const string _12_X_18 = "_12_X_18";
    
    public const string _8K = "_8K";
    
    public const string _16K = "_16K";
    
    public const string _16K_R = "_16K_R";
    
    public const string _8_5_X_13_5 = "_8_5_X_13_5";
    
    /// <summary>
    /// This spelling has no underscore between 11 and X, unlike the _11_X_15 value in the original
    /// size and sending size classes, so comparing this text with that one for equality gives
    /// false.
    /// </summary>
    public const string _11X_15 = "_11X_15";
    
    public const string STATEMENT = "STATEMENT";
    
    public const string STATEMENT_R = "STATEMENT_R";
    
    public const string FOLIO = "FOLIO";
    
    public const string YOUKEI_2 = "YOUKEI_2";
    
    public const string YOUKEI_4 = "YOUKEI_4";
    
    public const string CUSTOM_1 = "CUSTOM_1";
    
    public const string CUSTOM_2 = "CUSTOM_2";
    
    public const string CUSTOM_3 = "CUSTOM_3";
    
    public const string CUSTOM_4 = "CUSTOM_4";
    
    public const string _216_X_340 = "_216_X_340";
}

public static class PanelServiceController_PDF_TYPE
{
    
    public const string NORMAL = "NORMAL";
    
    public const string A_1A = "A_1A";
    
    public const string A_1B = "A_1B";
}

public static class PanelServiceController_POSTER_FINISHING_SIZE_TYPE
{
    
    public const string A0 = "A0";
    
    public const string A1 = "A1";
    
    public const string A2 = "A2";
}

public static class PanelServiceController_POSTER_MODE_TYPE
{
    
    public const string NONE = "NONE";
    
    public const string SIZE = "SIZE";
    
    public const string ZOOM = "ZOOM";
    
    public const string COUNT = "COUNT";
}

public static class PanelServiceController_PRIORITY_OVERRIDE_SETTING_TYPE
{
    
    public const string NORMAL = "NORMAL";
    
    public const string HIGH = "HIGH";
    
    public const string INTERRUPTION = "INTERRUPTION";
}

public static class PanelServiceController_PROHIBIT_INPUT_TYPE
{
    
    public const string TEXT = "TEXT";
    
    public const string NUMERICAL = "NUMERICAL";
}

/// <summary>
/// Hole counts are spelled as words, so the text is "TWO", never "2"; MAIN and SUB sit in the same
/// class as those counts.
/// </summary>
public static class PanelServiceController_PUNCH_MODE_TYPE
{
    
    public const string OFF = "OFF";
    
    public const string TWO = "TWO";
    
    public const string THREE = "THREE";
    
    public const string FOUR = "FOUR";
    
    public const string MAIN = "MAIN";
    
    public const string SUB = "SUB";
}

public static class PanelServiceController_PUNCH_POSITION_TYPE
{
    
    public const string NONE = "NONE";
    
    public const string LEFT = "LEFT";
    
    public const string TOP = "TOP";
    
    public const string RIGHT = "RIGHT";
    
    public const string BOTTOM = "BOTTOM";
}

/// <summary>
/// The fifteen values here match, name for name and in order, the first fifteen members of the
/// RESULT_CODE_TYPE enum in PanelServiceEnums.cs, so an enum member's ToString() text equals the
/// constant of the same name. The enum also has MACHINE_CODE_ERROR and NOT_ACCEPTED_ERROR, which
/// have no constant here, so checking a result against this class alone never matches those two.
/// </summary>
public static class PanelServiceController_RESULT_CODE_TYPE
{
    
    public const string SUCCESS = "SUCCESS";
    
    public const string ACCESS_ERROR = "ACCESS_ERROR";
    
    public const string INTERNAL_ERROR = "INTERNAL_ERROR";
    
    public const string INVALID_VALUE_ERROR = "INVALID_VALUE_ERROR";
    
    public const string INDIVIDUAL_ERROR = "INDIVIDUAL_ERROR";
    
    public const string CAPABILITY_ERROR = "CAPABILITY_ERROR";
    
    public const string PREPARING_NOW = "PREPARING_NOW";
    
    /// <summary>
    /// Spelled exactly as the enum member OVERLAPED_ID_ERROR; changing the text here alone would
    /// break the name-for-name match with the enum.
    /// </summary>
    public const string OVERLAPED_ID_ERROR = "OVERLAPED_ID_ERROR";
    
    public const string ALL_GET_COMPLETE = "ALL_GET_COMPLETE";
    
    public const string SYSTEM_BUSY_ERROR = "SYSTEM_BUSY_ERROR";
    
    public const string MAXIMUM_INFORMATION_ERROR = "MAXIMUM_INFORMATION_ERROR";
    
    public const string INFORMATION_NOT_FOUND_ERROR = "INFORMATION_NOT_FOUND_ERROR";
    
    public const string NOT_SUPPORTED_ERROR = "NOT_SUPPORTED_ERROR";
    
    public const string DEEP_SLEEP_NOW_ERROR = "DEEP_SLEEP_NOW_ERROR";
    
    public const string INVALID_PASSWORD_ERROR = "INVALID_PASSWORD_ERROR";
}

/// <summary>
/// Starts with SAME_AS_ORIGINAL where the original and paper size classes start with AUTO, and has
/// no rotated _R values and no CUSTOM value, so rotated or custom size text from those classes has
/// no match here.
/// </summary>
public static class PanelServiceController_SENDING_SIZE_TYPE
{
    
    public const string SAME_AS_ORIGINAL = "SAME_AS_ORIGINAL";
    
    public const string A3 = "A3";
    
    public const string A4 = "A4";
    
    public const string A5 = "A5";
    
    public const string A6 = "A6";
    
    public const string B4 = "B4";
    
    public const string B5 = "B5";
    
    public const string B6 = "B6";
    
    public const string LEDGER = "LEDGER";
    
    public const string LETTER = "LETTER";
    
    public const string LEGAL = "LEGAL";
    
    public const string STATEMENT = "STATEMENT";
    
    public const string _11_X_15 = "_11_X_15";
    
    public const string _8_5_X_13_5 = "_8_5_X_13_5";
    
    public const string OFICIO_II = "OFICIO_II";
    
    public const string FOLIO = "FOLIO";
    
    public const string _8K = "_8K";
    
    public const string _16K = "_16K";
    
    public const string HAGAKI = "HAGAKI";
    
    public const string OUFUKU_HAGAKI = "OUFUKU_HAGAKI";
    
    public const string ENVELOPE_MONARCH = "ENVELOPE_MONARCH";
    
    public const string ENVELOPE_10 = "ENVELOPE_10";
    
    public const string ENVELOPE_9 = "ENVELOPE_9";
    
    public const string ENVELOPE_6 = "ENVELOPE_6";
    
    public const string ENVELOPE_DL = "ENVELOPE_DL";
    
    public const string ENVELOPE_C5 = "ENVELOPE_C5";
    
    public const string EXECUTIVE = "EXECUTIVE";
    
    public const string B5_ISO = "B5_ISO";
    
    public const string YOUKEI_2 = "YOUKEI_2";
    
    public const string YOUKEI_4 = "YOUKEI_4";
    
    public const string _216_X_340 = "_216_X_340";
}

public static class PanelServiceController_SHARPNESS_MODE_TYPE
{
    
    public const string WHOLE = "WHOLE";
    
    public const string EMPHASIS = "EMPHASIS";
}

public static class PanelServiceController_SINGLE_COLOR_MODE_TYPE
{
    
    public const string OFF = "OFF";
    
    public const string BLACK = "BLACK";
    
    public const string CYAN = "CYAN";
    
    public const string MAGENTA = "MAGENTA";
    
    public const string YELLOW = "YELLOW";
    
    public const string BLUE = "BLUE";
    
    public const string RED = "RED";
    
    public const string GREEN = "GREEN";
}

public static class PanelServiceController_STAMP_ADDITIONAL_INFORMATION_TYPE
{
    
    public const string NONE = "NONE";
    
    public const string USER_ID = "USER_ID";
    
    public const string SERIAL = "SERIAL";
    
    public const string DIGIC = "DIGIC";
    
    public const string LITERAL1 = "LITERAL1";
    
    public const string LITERAL2 = "LITERAL2";
    
    public const string DATE = "DATE";
}

public static class PanelServiceController_STAMP_ADDITIONAL_MODE_TYPE
{
    
    public const string EACH_PAPER = "EACH_PAPER";
    
    public const string EACH_PAGE = "EACH_PAGE";
}

/// <summary>
/// Three orders of the same three date parts; the value is only a name and holds no format pattern
/// itself.
/// </summary>
public static class PanelServiceController_STAMP_DATE_FORMAT_TYPE
{
    
    public const string MONTH_DAY_YEAR = "MONTH_DAY_YEAR";
    
    public const string DAY_MONTH_YEAR = "DAY_MONTH_YEAR";
    
    public const string YEAR_MONTH_DAY = "YEAR_MONTH_DAY";
}

/// <summary>
/// Nine positions forming three rows (TOP, CENTER, BOTTOM) by three columns (LEFT, CENTER, RIGHT),
/// with CENTER_CENTER in the middle; the page number position class has only the top and bottom
/// rows.
/// </summary>
public static class PanelServiceController_STAMP_POSITION_TYPE
{
    
    public const string TOP_LEFT = "TOP_LEFT";
    
    public const string TOP_CENTER = "TOP_CENTER";
    
    public const string TOP_RIGHT = "TOP_RIGHT";
    
    public const string CENTER_LEFT = "CENTER_LEFT";
    
    public const string CENTER_CENTER = "CENTER_CENTER";
    
    public const string CENTER_RIGHT = "CENTER_RIGHT";
    
    public const string BOTTOM_LEFT = "BOTTOM_LEFT";
    
    public const string BOTTOM_CENTER = "BOTTOM_CENTER";
    
    public const string BOTTOM_RIGHT = "BOTTOM_RIGHT";
}

/// <summary>
/// Thirteen values; TWO also appears in the punch mode class, and LEFT, RIGHT and BOTTOM in the
/// punch position class, so the class, not the text, decides which setting a string belongs to.
/// </summary>
public static class PanelServiceController_STAPLE_POSITION_TYPE
{
    
    public const string OFF = "OFF";
    
    public const string FRONT = "FRONT";
    
    public const string BACK = "BACK";
    
    public const string TWO = "TWO";
    
    public const string UPPER_LEFT = "UPPER_LEFT";
    
    public const string UPPER_RIGHT = "UPPER_RIGHT";
    
    public const string LEFT = "LEFT";
    
    public const string UPPER = "UPPER";
    
    public const string RIGHT = "RIGHT";
    
    public const string BOOKLET = "BOOKLET";
    
    public const string LOWER_LEFT = "LOWER_LEFT";
    
    public const string LOWER_RIGHT = "LOWER_RIGHT";
    
    public const string BOTTOM = "BOTTOM";
}

public static class PanelServiceController_TEMPLATE_TYPE
{
    
    public const string TEXT = "TEXT";
    
    public const string LIST = "LIST";
    
    public const string DATETIME = "DATETIME";
}

public static class PanelServiceController_WORKFLOW_PERMISSION_SETTING_TYPE
{
    
    public const string SHARED = "SHARED";
    
    public const string PRIVATE = "PRIVATE";
}

/// <summary>
/// Holds a single value, JOB_WORKFLOW, so any other text for this setting has no constant to match.
/// </summary>
public static class PanelServiceController_WORKFLOW_TYPE
{
    
    public const string JOB_WORKFLOW = "JOB_WORKFLOW";
}

/// <summary>
/// _100 gets its underscore because an identifier cannot start with a digit; the value is the text
/// "_100", not a number, so it must be parsed before any arithmetic.
/// </summary>
public static class PanelServiceController_ZOOM_TYPE
{
    
    public const string AUTO = "AUTO";
    
    public const string _100 = "_100";
    
    public const string XY_ZOOM = "XY_ZOOM";
}
