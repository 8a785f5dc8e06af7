/*
 * Declares one method that returns the call parameters for an easy search window.
 */
using Norroto.ElriZa.Core.Forms;

namespace Norroto.ElriZa.Core.Intfs
{
    public interface IEasySearchWindowParamsReader
    {
        EasySearchWindowCallParams ReadEasySearchWindowParams();
    }
}
