/*
 * Declares a read-only user-modified flag and a reset method.
 */
namespace Norroto.ElriZa.Core.Intfs
{
    public interface IUserModified
    {
        bool UserModified { get; }

        void UserModifiedReset();
    }
}
