/*
 * Declares the error-checking contract for an input control. ErrorCheck returns a bool, three
 * events carry checking, checked and result arguments, and the error info, provider setting and
 * error setting are read-only. IsErrorCheckValidate is the only settable member.
 */
using Norroto.ElriZa.Core.Errors;
using Norroto.ElriZa.Core.Forms;

namespace Norroto.ElriZa.Core.Intfs
{
    public interface IInputError
    {
        public delegate void ErrorCheckResultEventHandler(object sender, ErrorCheckResultEventArgs e);

        public delegate void ErrorCheckedEventHandler(object sender, ErrorCheckedEventArgs e);

        public delegate void ErrorCheckingEventHandler(object sender, ErrorCheckingEventArgs e);

        event ErrorCheckingEventHandler ErrorChecking;

        event ErrorCheckedEventHandler ErrorChecked;

        event ErrorCheckResultEventHandler ErrorCheckResult;

        InputErrorInfo ErrorInfo { get; }

        InputErrorProviderSetting ErrorProviderSetting { get; }

        InputErrorSetting ErrorSetting { get; }

        bool IsErrorCheckValidate { get; set; }

        bool ErrorCheck();
    }
}
