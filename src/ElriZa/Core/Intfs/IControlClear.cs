/*
 * Declares a control that can be cleared through ControlClear, raises ControlClearing and
 * ControlCleared events, and carries an IsControlClear flag.
 */
using Norroto.ElriZa.Core.Forms;

namespace Norroto.ElriZa.Core.Intfs
{
    public interface IControlClear
    {
        /// <summary>
        /// Nested in the interface, so outside code names it
        /// IControlClear.ControlClearedEventHandler.
        /// </summary>
        public delegate void ControlClearedEventHandler(object sender, ControlClearedEventArgs e);

        public delegate void ControlClearingEventHandler(object sender, ControlClearingEventArgs e);

        event ControlClearingEventHandler ControlClearing;

        event ControlClearedEventHandler ControlCleared;

        bool IsControlClear { get; set; }

        void ControlClear();
    }
}
