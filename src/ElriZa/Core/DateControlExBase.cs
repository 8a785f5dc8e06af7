/*
 * Sets the date control's defaults. The fields are filled first, then the designer builds the
 * year-to-minute boxes. Hour and minute start hidden, which matches the JpnYmd default without
 * calling ChangeDisplayFormat.
 */
using System.Collections.Generic;

namespace Norroto.ElriZa.Core
{

    public partial class DateControlExBase
    {
        public DateControlExBase()
        {
            this.Resize += new System.EventHandler(DateControlExBase_Resize);

            _isControlClear = true;
            _clearValue = "";
            _displayFormat = DisplayFormatList.JpnYmd;
            _propertyFormat = PropertyFormatList.AllSlashFormat;
            _myControlSetting = new Norroto.ElriZa.Core.Forms.InputControlSetting();
            _isControlTabKey = true;
            _isErrorCheckValidate = true;
            _errorInfo = new Norroto.ElriZa.Core.Errors.InputErrorInfo();
            _errorSetting = new Norroto.ElriZa.Core.Errors.InputErrorSetting();
            _isMustInput = false;
            _errorProviderSetting = new Norroto.ElriZa.Core.Errors.InputErrorProviderSetting();
            // MyErrorCheck treats an empty bound as no bound and reads Length, so these must not
            // be null.
            _rangeMinValue = "";
            _rangeMaxValue = "";
            _myErrMsg = new List<string>();
            // UserModified compares Value with this, so an empty control counts as unmodified
            // until UserModifiedReset.
            _modifiedValue = "";
            _isCancelValidateCheck = false;

            // この呼び出しはデザイナーで必要です。
            InitializeComponent();
        }
    }

}
