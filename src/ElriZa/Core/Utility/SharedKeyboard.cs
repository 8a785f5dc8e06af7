/*
 * Reports whether Ctrl, Alt or Shift is held on its own, reading the current state from the Visual
 * Basic My.Computer.Keyboard object. Each method returns false when its key is up or when either
 * of the other two modifiers is also down.
 */
namespace Norroto.ElriZa.Core.Utility
{
    /// <summary>
    /// 共通クラス。キーボードキー関連
    /// </summary>
    public class SharedKeyboard
    {
        /// <summary>
        /// Ctrlキーが押下されていればtrue
        /// </summary>
        public static bool CtrlKeyDown()
        {
            // In the condition, == binds tighter than &, so it reads as Ctrl down and Alt up and
            // Shift up. & on bools evaluates all three operands. Ctrl+Shift, for example, returns
            // false.
            Microsoft.VisualBasic.Devices.Keyboard myKey = Norroto.ElriZa.Core.My.MyProject.Computer.Keyboard;

            //_SHIFT__ALT_キーの押下は除外
            if ((myKey.CtrlKeyDown & myKey.AltKeyDown == false & myKey.ShiftKeyDown == false))
            {
                return true;
            }

            myKey = null;
            return false;
        }

        /// <summary>
        /// Altキーが押下されていればtrue
        /// </summary>
        public static bool AltKeyDown()
        {
            Microsoft.VisualBasic.Devices.Keyboard myKey = Norroto.ElriZa.Core.My.MyProject.Computer.Keyboard;

            //_SHIFT_CTRL_キーの押下は除外
            if ((myKey.CtrlKeyDown == false & myKey.AltKeyDown & myKey.ShiftKeyDown == false))
            {
                return true;
            }

            myKey = null;
            return false;
        }

        /// <summary>
        /// Shiftキーが押下されていればtrue
        /// </summary>
        public static bool ShiftKeyDown()
        {
            Microsoft.VisualBasic.Devices.Keyboard myKey = Norroto.ElriZa.Core.My.MyProject.Computer.Keyboard;

            //_ALT_CTRL_キーの押下は除外
            if ((myKey.CtrlKeyDown == false & myKey.AltKeyDown == false & myKey.ShiftKeyDown))
            {
                return true;
            }

            myKey = null;
            return false;
        }
    }
}
