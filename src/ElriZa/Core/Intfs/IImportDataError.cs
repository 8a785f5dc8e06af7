/*
 * Describes one import error by sequence number, row number, message and title, and also exposes
 * the row number as read-only text.
 */
namespace Norroto.ElriZa.Core.Intfs
{
    public interface IImportDataError
    {
        int ErrSeqNo { get; set; }

        int ErrRowNo { get; set; }

        string ErrRowNoToString { get; }

        string ErrMsg { get; set; }

        string ErrTitle { get; set; }
    }
}
