/*
 * Turns a message enum value into its text by reflection. The enum member's name is looked up as a
 * public field of the same name on the matching constants class, and that field's static value is
 * returned as a string. Each enum member therefore needs an identically named field.
 */
using System;
using System.Reflection;
using Norroto.ElriZa.Core.EnumType;

namespace Norroto.ElriZa.Core.Utility
{
    /// <summary>
    /// 共通クラス。メッセージ処理
    /// </summary>
    public class SharedMsg
    {
        /// <summary>
        /// 決められたリストから、Question用メッセージをLoadする
        /// </summary>
        /// <param name="list">選択したメッセージ</param>
        public static string GetMsgQuestion(MsgEnumQuestion list)
        {
            // Enum.GetName returns null for a value with no named member, and GetField(null) then
            // throws. A name with no matching public field makes GetField return null, so GetValue
            // throws. The instance is used only for GetType.
            string temp = Enum.GetName(typeof(MsgEnumQuestion), list);
            return (string)(new Core.Consts.MsgConsQuestion().GetType().GetField(temp).GetValue(null));
        }

        /// <summary>
        /// 決められたリストから、Information用メッセージをLoadする
        /// </summary>
        /// <param name="list">選択したメッセージ</param>
        public static string GetMsgInformation(MsgEnumInformation list)
        {
            string temp = Enum.GetName(typeof(MsgEnumInformation), list);
            return (string)(new Core.Consts.MsgConsInformation().GetType().GetField(temp).GetValue(null));
        }


        /// <summary>
        /// 決められたリストから、Warning用メッセージをLoadする
        /// </summary>
        /// <param name="list">選択したメッセージ</param>
        public static string GetMsgWarning(MsgEnumWarning list)
        {
            string temp = Enum.GetName(typeof(MsgEnumWarning), list);
            return (string)(new Core.Consts.MsgConsWarning().GetType().GetField(temp).GetValue(null));
        }

        /// <summary>
        /// 決められたリストから、Error用メッセージをLoadする
        /// </summary>
        /// <param name="list">選択したメッセージ</param>
        public static string GetMsgError(MsgEnumError list)
        {
            string temp = Enum.GetName(typeof(MsgEnumError), list);
            return (string)(new Core.Consts.MsgConsError().GetType().GetField(temp).GetValue(null));
        }
    }
}
