/*
 * Event arguments for checking one DataGridViewRow for errors. RowErrorCheckingEventArgs carries
 * only the row. RowErrorCheckedEventArgs carries the row plus a list of error messages that starts
 * empty and grows through AddError. ErrorMessage returns that same list object, so callers can
 * also read or change it directly. Both constructors take a grid but keep only the row.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;


namespace Norroto.ElriZa.Core.Forms
{
    public class RowErrorCheckedEventArgs : EventArgs
    {

        private System.Collections.Generic.List<string> _errorMessage;
        public System.Collections.Generic.List<string> ErrorMessage
        {
            get
            {
                return _errorMessage;
            }
        }

        private DataGridViewRow _row;
        public DataGridViewRow Row
        {
            get
            {
                return _row;
            }
        }

        public void AddError (string msg)
        {
            _errorMessage.Add(msg);

        }

        public RowErrorCheckedEventArgs(DataGridViewRow row, DataGridViewExBase grid)
        {
            _errorMessage = new System.Collections.Generic.List<string>();
            _row = row;


        }
    }

    public class RowErrorCheckingEventArgs : EventArgs
    {

        private DataGridViewRow _row;
        public DataGridViewRow Row
        {
            get
            {
                return _row;
            }
        }

        public RowErrorCheckingEventArgs(DataGridViewRow row, DataGridViewExBase grid)
        {
            _row = row;

        }
    }
}
