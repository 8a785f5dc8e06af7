/*
 * Event-argument types for clearing controls. ControlClearedEventArgs carries no data.
 * ControlClearingEventArgs and MyControlClearingEventArgs each hold a Cancel flag that starts
 * false and that a handler can set. Only MyControlClearingEventArgs derives from EventArgs, and it
 * also carries the clear mode and the target container.
 */
using System;
using System.Windows.Forms;
using Norroto.ElriZa.Core.EnumType;

namespace Norroto.ElriZa.Core.Forms
{
    public class ControlClearedEventArgs
    {

        public ControlClearedEventArgs()
        {

        }
    }


    public class ControlClearingEventArgs
    {

        private bool _cancel;

        public bool Cancel
        {

            get { return _cancel; }
            set { _cancel = value; }
        }

        public ControlClearingEventArgs()
        {
            _cancel = false;
        }
    }


    public class MyControlClearingEventArgs : EventArgs
    {

        private ControlClearMode _clearMode;
        public ControlClearMode ClearMode
        {
            get
            {
                return _clearMode;
            }
        }

        private Control _targetContainer;
        public Control TargetContainer
        {
            get
            {
                return _targetContainer;
            }
        }

        private bool _cancel;
        public bool Cancel
        {
            get
            {
                return _cancel;
            }
            set
            {
                _cancel = value;
            }
        }

        /// <summary>
        /// Mode and target can only be set here, because their properties have no setters. Cancel
        /// starts false, so each new instance begins uncanceled.
        /// </summary>
        public MyControlClearingEventArgs(ControlClearMode cmode, Control trg)
        {
            _cancel = false;
            _clearMode = cmode;
            _targetContainer = trg;
        }
    }
}
