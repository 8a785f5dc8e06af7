/*
 * Declares a control whose value is read and written by ControlValueRead and ControlValueWrite,
 * with ControlValueAccessKey choosing between UniqueKey and OriginalKey.
 */
using Norroto.ElriZa.Core.EnumType;

namespace Norroto.ElriZa.Core.Intfs
{
    public interface IControlValueManagement
    {
        bool IsControlValueManagement { get; set; }

        ControlValueAccessKeyList ControlValueAccessKey { get; set; }

        string ControlValueOriginalKey { get; set; }

        void ControlValueRead();

        void ControlValueWrite();
    }
}
