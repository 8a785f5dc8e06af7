/*
 * Declares an input control that raises KeyPressEnter, exposes its InputControlSetting read-only
 * and carries an IsControlTabKey flag.
 */
using Norroto.ElriZa.Core.Forms;

namespace Norroto.ElriZa.Core.Intfs
{
    public interface IInputControl
    {
        /// <summary>
        /// Nested delegate, named from outside as IInputControl.KeyPressEnterEventHandler.
        /// </summary>
        public delegate void KeyPressEnterEventHandler(object sender, KeyPressEnterEventArgs e);

        event KeyPressEnterEventHandler KeyPressEnter;

        InputControlSetting ControlSetting { get; }

        bool IsControlTabKey { get; set; }
    }
}
