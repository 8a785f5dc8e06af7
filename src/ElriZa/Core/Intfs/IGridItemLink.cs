/*
 * Declares an auto-link flag and a check reporting whether a link must run.
 */
namespace Norroto.ElriZa.Core.Intfs
{
    public interface IGridItemLink
    {
        bool IsAutoLink { get; set; }

        bool IsMustLinkExcute();
    }
}
