/*
 * Declares a flag for judging empty rows and a test for whether one value counts as empty.
 */
namespace Norroto.ElriZa.Core.Intfs
{
    public interface IDeleteEmptyRows
    {
        bool IsJudgeDeleteEmptyRows { get; set; }

        bool IsEmptyValue(object value);
    }
}
