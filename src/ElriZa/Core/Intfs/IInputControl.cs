using Norroto.ElriZa.Core.Forms;

namespace Norroto.ElriZa.Core.Intfs
{
    public delegate void KeyPressEnterEventHandler(object sender, KeyPressEnterEventArgs e);

    public interface IInputControl
    {
        event KeyPressEnterEventHandler KeyPressEnter;

        /// <summary>
        /// Get-only: callers cannot swap the settings object through this interface.
        /// </summary>
        InputControlSetting ControlSetting { get; }

        bool IsControlTabKey { get; set; }
    }
}
