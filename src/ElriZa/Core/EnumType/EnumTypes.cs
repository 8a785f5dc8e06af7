/*
 * Defines the option sets that the ElriZa controls and message helpers choose from: clear,
 * error-check and search modes, grid search-icon display, database execution binding, message-box
 * buttons, icons and results, message identifiers and print setting sources. Each member has an
 * explicit value, so stored or cast integers keep their meaning if members are reordered.
 */
namespace Norroto.ElriZa.Core.EnumType
{
    /// <summary>
    /// UserCall is the only member and is also 0, the value an unset field of this type holds.
    /// </summary>
    public enum ControlClearMode
    {
        UserCall = 0,
    }

    /// <summary>
    /// NoCheck is 0, so an unset field of this type means no checking.
    /// </summary>
    public enum ControlErrorCheckMode
    {
        NoCheck = 0,
        UserCallOnly = 1,
        AllCheck = 2,
    }

    /// <summary>
    /// Values run from 0 to 14 without gaps, and None at 0 is what an unset field holds.
    /// </summary>
    public enum ControlSearchModeList
    {
        None = 0,
        EasySearch = 1,
        CalendarSearch = 2,
        OpenFileSearchForCsv = 3,
        OpenFileSearchForTxt = 4,
        OpenFileSearchForAll = 5,
        OpenFileSearchForOrg = 6,
        SaveFileSearchForCsv = 7,
        SaveFileSearchForTxt = 8,
        SaveFileSearchForAll = 9,
        SaveFileSearchForOrg = 10,
        FolderBrowserSearchForRaed = 11,
        FolderBrowserSearchForWrite = 12,
        FolderBrowserSearchForOrg = 13,
        UserSearch = 14,
    }

    public enum ControlValueAccessKeyList
    {
        UniqueKey = 0,
        OriginalKey = 1,
    }

    public enum DataGridViewColumnShowSearchIcon
    {
        Auto = 0,
        Show = 1,
        Hide = 2,
    }

    public enum DbExecuteMode
    {
        NoBindMode = 0,
        BindMode = 1,
        ArrayBindMode = 2,
    }

    public enum MsbButtons
    {
        OK = 0,
        OKCancel = 1,
        AbortRetryIgnore = 2,
        YesNoCancel = 3,
        YesNo = 4,
        RetryCancel = 5,
    }

    /// <summary>
    /// These values start at 0, while Button1 to Button5 in MsbResult are 8 to 12, so an integer
    /// cast between the two enums does not match buttons.
    /// </summary>
    public enum MsbDefaultButton
    {
        Button1 = 0,
        Button2 = 1,
        Button3 = 2,
        Button4 = 3,
        Button5 = 4,
    }

    /// <summary>
    /// 0 はどのボタンにも当たらない値
    /// </summary>
    public enum MsbResult
    {
        OK = 1,
        Cancel = 2,
        Abort = 3,
        Retry = 4,
        Ignore = 5,
        Yes = 6,
        No = 7,
        Button1 = 8,
        Button2 = 9,
        Button3 = 10,
        Button4 = 11,
        Button5 = 12,
    }

    public enum MsbIcon
    {
        None = 0,
        Hand = 1,
        Question = 2,
        Exclamation = 3,
        Asterisk = 4,
        Error = 5,
        Warning = 6,
        Information = 7,
    }

    public enum MsgEnumError
    {
        NotFoundData = 0,
        NotFoundReadFileData = 1,
    }

    public enum MsgEnumInformation
    {
        PrintComp = 0,
        ExcuteComp = 1,
    }

    public enum MsgEnumQuestion
    {
        Excute = 0,
        DataAddNew = 1,
        DataUpdate = 2,
        DataDelete = 3,
        Print = 4,
        FileWrite = 5,
    }

    public enum MsgEnumWarning
    {
        FileOverWrite = 0,
    }

    public enum PrintSettingType
    {
        User = 0,
        PrinterDefault = 1,
        Program = 2,
    }
}
