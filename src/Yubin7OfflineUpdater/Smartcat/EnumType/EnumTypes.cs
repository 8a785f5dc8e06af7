/*
 * Declares error levels and the scope of an error as a field, a row or a table.
 */
namespace Norroto.Yubin7OfflineUpdater.Smartcat.EnumType
{
    public enum ErrLevelEnum
    {
        ERR = 0,
        WARN = 1,
        NOTICE = 2,
    }

    public enum ErrorTypeList
    {
        /// <summary>
        /// Steps of 10 keep Field &lt; Row &lt; Table when compared as integers.
        /// </summary>
        Field = 0,
        Row = 10,
        Table = 20,
    }
}
