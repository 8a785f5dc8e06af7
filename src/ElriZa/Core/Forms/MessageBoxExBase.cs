/*
 * Static helpers that show modal dialogs for four kinds of message: question, information, warning
 * and error. For each kind, overloads taking a message enum look up its text through SharedMsg and
 * may join extra text above or below it. They pass the result to a string overload, the only one
 * in its chain that calls MessageBox.Show with that kind's fixed caption, buttons and icon.
 * Warnings have two chains: one with only an OK button and no result, and one with Yes/No that
 * returns the DialogResult. Two private helpers serve a custom MsgBoxForm: one loads button labels
 * in a fixed order for an MsbButtons layout, and the other turns the reported clicked position
 * back into an MsbResult using that same order.
 */
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using Norroto.ElriZa.Core.EnumType;
using Norroto.ElriZa.Core.Utility;

namespace Norroto.ElriZa.Core.Forms
{
    /// <summary>
    /// MessageBoxのラッパー版クラス。
    /// 動作や表示はMessageBoxと変わりないです。
    /// メッセージはMsgEnumからSharedMsgで紐づけた文言に置き換えて表示します。
    /// </summary>
    public class MessageBoxExBase
    {
        #region 結果が戻り値の場合

        #region 質問

        /// <summary>
        /// 「はい」「いいえ」ボタンのある確認メッセージダイアログを、
        /// 指定したメッセージと「既定ボタンは[いいえ]」を設定して表示します。
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="isDefaultButtonNo"></param>
        /// <returns></returns>
        public static DialogResult ShowQues(MsgEnumQuestion msg, bool isDefaultButtonNo)
        {
            // Only the text lookup happens here. Caption, icon, buttons and the default-button
            // choice all come from the string overload below, so changing dialog appearance there
            // affects every question overload.
            return ShowQues(SharedMsg.GetMsgQuestion(msg), isDefaultButtonNo);
        }
        /// <summary>
        /// 「はい」「いいえ」ボタンのある確認メッセージダイアログを、
        /// 指定したメッセージと「既定ボタンは[いいえ]」を設定して表示します。
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="isDefaultButtonNo"></param>
        /// <returns></returns>
        public static DialogResult ShowQues(MsgEnumQuestion msg, bool isDefaultButtonNo, string subMsg)
        {
            // The line break is added even when subMsg is empty, so "" leaves a trailing blank
            // line under the looked-up text. A null subMsg concatenates as empty and behaves the
            // same way.
            return ShowQues(SharedMsg.GetMsgQuestion(msg) + "\r\n" + subMsg, isDefaultButtonNo);
        }
        /// <summary>
        /// 「はい」「いいえ」ボタンのある確認メッセージダイアログを、
        /// 指定したメッセージと「既定ボタンは[いいえ]」を設定して表示します。
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="isDefaultButtonNo"></param>
        /// <returns></returns>
        public static DialogResult ShowQues(MsgEnumQuestion msg, bool isDefaultButtonNo, string subMsgTop, string subMsgBottom)
        {
            // Unlike the single-extra overload, each extra part is joined only when it is
            // non-empty, so no stray blank line appears. Both strings must be non-null, because
            // Length is read on them directly.
            var sb = new StringBuilder();
            if (subMsgTop.Length > 0)
            {
                // Top text goes first with a line break after it, so the looked-up question always
                // sits under it. Example: top "A" and bottom "" give "A", a newline, then the
                // question text, with nothing after it.
                sb.Append(subMsgTop).AppendLine();
            }
            sb.Append(SharedMsg.GetMsgQuestion(msg));
            if (subMsgBottom.Length > 0)
            {
                // The break goes before the bottom text here, so the looked-up text never ends
                // with a trailing newline. AppendLine writes Environment.NewLine, while the
                // two-part overloads use a literal "\r\n".
                sb.AppendLine().Append(subMsgBottom);
            }
            return ShowQues(sb.ToString(), isDefaultButtonNo);
        }
        /// <summary>
        /// 「はい」「いいえ」ボタンのある確認メッセージダイアログを、
        /// 指定したメッセージと「既定ボタンは[いいえ]」を設定して表示します。
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="isDefaultButtonNo"></param>
        /// <returns></returns>
        public static DialogResult ShowQues(string msg, bool isDefaultButtonNo)
        {
            // In a YesNo box Button1 is Yes and Button2 is No. So false keeps Yes focused and true
            // moves focus to No, which is the button Enter presses when the dialog opens.
            MessageBoxDefaultButton dButton = MessageBoxDefaultButton.Button1;
            if (isDefaultButtonNo == true)
            {
                dButton = MessageBoxDefaultButton.Button2;
            }
            // This DialogResult is passed straight back through every enum overload above, so
            // callers compare it against DialogResult.Yes or DialogResult.No.
            return MessageBox.Show(msg, "確認", MessageBoxButtons.YesNo, MessageBoxIcon.Question, dButton);
        }

        #endregion

        #region 情報

        /// <summary>
        /// 指定したメッセージと「OK」ボタンのあるメッセージダイアログを表示します。
        /// </summary>
        /// <param name="msg"></param>
        public static void ShowInformation(MsgEnumInformation msg)
        {
            // Information dialogs return nothing. The overloads only build text and return after
            // the user dismisses the box, since MessageBox.Show is modal.
            ShowInformation(SharedMsg.GetMsgInformation(msg));
        }
        /// <summary>
        /// 指定したメッセージと「OK」ボタンのあるメッセージダイアログを表示します。
        /// </summary>
        /// <param name="msg"></param>
        public static void ShowInformation(MsgEnumInformation msg, string subMsg)
        {
            // As with questions, an empty or null subMsg still leaves a trailing line break after
            // the looked-up text.
            ShowInformation(SharedMsg.GetMsgInformation(msg) + "\r\n" + subMsg);
        }
        /// <summary>
        /// 指定したメッセージと「OK」ボタンのあるメッセージダイアログを表示します。
        /// </summary>
        /// <param name="msg"></param>
        public static void ShowInformation(MsgEnumInformation msg, string subMsgTop, string subMsgBottom)
        {
            // Built the same way as the question version: both strings must be non-null, empty
            // parts are skipped, and the looked-up text stays in the middle.
            var sb = new StringBuilder();
            if (subMsgTop.Length > 0)
            {
                sb.Append(subMsgTop).AppendLine();
            }
            sb.Append(SharedMsg.GetMsgInformation(msg));
            if (subMsgBottom.Length > 0)
            {
                sb.AppendLine().Append(subMsgBottom);
            }
            ShowInformation(sb.ToString());
        }
        /// <summary>
        /// 指定したメッセージと「OK」ボタンのあるメッセージダイアログを表示します。
        /// </summary>
        /// <param name="msg"></param>
        public static void ShowInformation(string msg)
        {
            // Asterisk has the same value as MessageBoxIcon.Information, so this shows the
            // standard information icon with a single OK button.
            MessageBox.Show(msg, "情報", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        #endregion

        #region 警告（戻り値なし）

        /// <summary>
        /// 指定したメッセージと「OK」ボタンのある警告メッセージダイアログを表示します。
        /// </summary>
        /// <param name="msg"></param>
        /// <returns></returns>
        public static void ShowWarning(MsgEnumWarning msg)
        {
            // These void overloads differ from the Yes/No warning overloads further down only by
            // the bool parameter. Passing a bool selects the chain that returns a DialogResult;
            // omitting it selects this OK-only chain.
            ShowWarning(SharedMsg.GetMsgWarning(msg));
        }
        /// <summary>
        /// 指定したメッセージと「OK」ボタンのある警告メッセージダイアログを表示します。
        /// </summary>
        /// <param name="msg"></param>
        /// <returns></returns>
        public static void ShowWarning(MsgEnumWarning msg, string subMsg)
        {
            // Same joining rule as the other single-extra overloads: the break is always added,
            // even for an empty subMsg.
            ShowWarning(SharedMsg.GetMsgWarning(msg) + "\r\n" + subMsg);
        }
        /// <summary>
        /// 指定したメッセージと「OK」ボタンのある警告メッセージダイアログを表示します。
        /// </summary>
        /// <param name="msg"></param>
        /// <returns></returns>
        public static void ShowWarning(MsgEnumWarning msg, string subMsgTop, string subMsgBottom)
        {
            // Same top/bottom assembly as the question and information versions, with non-null
            // strings required.
            var sb = new StringBuilder();
            if (subMsgTop.Length > 0)
            {
                sb.Append(subMsgTop).AppendLine();
            }
            sb.Append(SharedMsg.GetMsgWarning(msg));
            if (subMsgBottom.Length > 0)
            {
                sb.AppendLine().Append(subMsgBottom);
            }
            ShowWarning(sb.ToString());
        }
            /// <summary>
            /// 指定したメッセージと「OK」ボタンのある警告メッセージダイアログを表示します。
            /// </summary>
            /// <param name="msg"></param>
            /// <returns></returns>
            public static void ShowWarning(string msg)
            {
                // Exclamation has the same value as MessageBoxIcon.Warning. The Yes/No warning
                // dialog uses the same caption, so both warning chains look alike apart from their
                // buttons.
                MessageBox.Show(msg, "警告", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }

            #endregion

            #region 警告

            /// <summary>
            /// 指定したメッセージと「はい」「いいえ」ボタンのある警告メッセージダイアログを表示します。
            /// </summary>
            /// <param name="msg"></param>
            /// <returns></returns>
            public static DialogResult ShowWarning(MsgEnumWarning msg, bool isDefaultButtonNo)
        {
            // Start of the Yes/No warning chain. It uses the same text-building rules as
            // questions, but shows the warning caption and icon.
            return ShowWarning(SharedMsg.GetMsgWarning(msg), isDefaultButtonNo);
        }
        /// <summary>
        /// 指定したメッセージと「はい」「いいえ」ボタンのある警告メッセージダイアログを表示します。
        /// </summary>
        /// <param name="msg"></param>
        /// <returns></returns>
        public static DialogResult ShowWarning(MsgEnumWarning msg, bool isDefaultButtonNo, string subMsg)
        {
            // Always adds the break, as in the other single-extra overloads.
            return ShowWarning(SharedMsg.GetMsgWarning(msg) + "\r\n" + subMsg, isDefaultButtonNo);
        }
        /// <summary>
        /// 指定したメッセージと「はい」「いいえ」ボタンのある警告メッセージダイアログを表示します。
        /// </summary>
        /// <param name="msg"></param>
        /// <returns></returns>
        public static DialogResult ShowWarning(MsgEnumWarning msg, bool isDefaultButtonNo, string subMsgTop, string subMsgBottom)
        {
            // Empty top or bottom parts are skipped; null parts are not allowed because Length is
            // read directly.
            var sb = new StringBuilder();
            if (subMsgTop.Length > 0)
            {
                sb.Append(subMsgTop).AppendLine();
            }
            sb.Append(SharedMsg.GetMsgWarning(msg));
            if (subMsgBottom.Length > 0)
            {
                sb.AppendLine().Append(subMsgBottom);
            }
            return ShowWarning(sb.ToString(), isDefaultButtonNo);
        }
        /// <summary>
        /// 指定したメッセージと「はい」「いいえ」ボタンのある警告メッセージダイアログを表示します。
        /// </summary>
        /// <param name="msg"></param>
        /// <returns></returns>
        public static DialogResult ShowWarning(string msg, bool isDefaultButtonNo)
        {
            // Same default-button mapping as ShowQues: true focuses No (Button2) and false focuses
            // Yes (Button1).
            MessageBoxDefaultButton dButton = MessageBoxDefaultButton.Button1;
            if (isDefaultButtonNo == true)
            {
                dButton = MessageBoxDefaultButton.Button2;
            }
            // The result is returned to every Yes/No warning overload above, which passes it on
            // unchanged.
            return MessageBox.Show(msg, "警告", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, dButton);
        }

        #endregion

        #region エラー

        /// <summary>
        /// 指定したメッセージと「OK」ボタンのあるエラーメッセージダイアログを表示します。
        /// </summary>
        /// <param name="msg"></param>
        /// <returns></returns>
        public static void ShowError(MsgEnumError msg)
        {
            // The error chain mirrors the information chain and differs only in the caption and
            // icon at the final call.
            ShowError(SharedMsg.GetMsgError(msg));
        }
        /// <summary>
        /// 指定したメッセージと「OK」ボタンのあるエラーメッセージダイアログを表示します。
        /// </summary>
        /// <param name="msg"></param>
        /// <returns></returns>
        public static void ShowError(MsgEnumError msg, string subMsg)
        {
            // An empty or null subMsg still leaves a trailing line break.
            ShowError(SharedMsg.GetMsgError(msg) + "\r\n" + subMsg);
        }
        /// <summary>
        /// 指定したメッセージと「OK」ボタンのあるエラーメッセージダイアログを表示します。
        /// </summary>
        /// <param name="msg"></param>
        /// <returns></returns>
        public static void ShowError(MsgEnumError msg, string subMsgTop, string subMsgBottom)
        {
            // Both strings must be non-null; an empty one just drops that part.
            var sb = new StringBuilder();
            if (subMsgTop.Length > 0)
            {
                sb.Append(subMsgTop).AppendLine();
            }
            sb.Append(SharedMsg.GetMsgError(msg));
            if (subMsgBottom.Length > 0)
            {
                sb.AppendLine().Append(subMsgBottom);
            }
            ShowError(sb.ToString());
        }
        /// <summary>
        /// 指定したメッセージと「OK」ボタンのあるエラーメッセージダイアログを表示します。
        /// </summary>
        /// <param name="msg"></param>
        /// <returns></returns>
        public static void ShowError(string msg)
        {
            // Shows the Error icon with OK only. Nothing is returned, so callers cannot tell how
            // the box was closed.
            MessageBox.Show(msg, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        #endregion

        #region MessageBoxと同じパターン

        #region 押下されたボタン制御

        /// <summary>
        /// 表示するボタンのリストを作る
        /// </summary>
        /// <param name="showButton"></param>
        /// <param name="defaultButton"></param>
        private static void SetupButtonList(MsgBoxForm mForm, MsbButtons showButton, MsbDefaultButton defaultButton)
        {
            //ボタン名を作る
            List<string> buttonNames = new List<string>();
            // Labels are added in screen order, and GetClickButton assumes the first name is
            // Button1, the second Button2, and so on. Reordering labels here without changing the
            // matching case there returns the wrong MsbResult. A value matching no case adds no
            // names and never calls InitButtons.
            switch (showButton)
            {
                case MsbButtons.OK:
                    buttonNames.Add("OK");
                    mForm.InitButtons(buttonNames, defaultButton);
                    break;
                case MsbButtons.OKCancel:
                    buttonNames.Add("OK");
                    buttonNames.Add("キャンセル");
                    mForm.InitButtons(buttonNames, defaultButton);
                    break;
                case MsbButtons.AbortRetryIgnore:
                    // In WinForms, an ampersand before a letter marks it as the button's Alt
                    // access key. So these labels get keyboard shortcuts while OK and the cancel
                    // label do not.
                    buttonNames.Add("中止(&A)");
                    buttonNames.Add("再試行(&R)");
                    buttonNames.Add("無視(&I)");
                    mForm.InitButtons(buttonNames, defaultButton);
                    break;
                case MsbButtons.YesNoCancel:
                    buttonNames.Add("はい(&Y)");
                    buttonNames.Add("いいえ(&N)");
                    buttonNames.Add("キャンセル");
                    mForm.InitButtons(buttonNames, defaultButton);
                    break;
                case MsbButtons.YesNo:
                    buttonNames.Add("はい(&Y)");
                    buttonNames.Add("いいえ(&N)");
                    mForm.InitButtons(buttonNames, defaultButton);
                    break;
                case MsbButtons.RetryCancel:
                    buttonNames.Add("再試行(&R)");
                    buttonNames.Add("キャンセル");
                    mForm.InitButtons(buttonNames, defaultButton);
                    break;
            }
        }

        /// <summary>
        /// 戻り値を計算する
        /// </summary>
        /// <param name="showButton"></param>
        /// <returns></returns>
        private static MsbResult GetClickButton(MsgBoxForm mForm, MsbButtons showButton)
        {
            // Starts at the enum's zero value. That value is returned whenever the clicked
            // position matches no case for the layout, for example Button3 reported while the
            // layout is YesNo.
            MsbResult result = default(MsbResult);
            switch (showButton)
            {
                //ボタンが「OK」
                case MsbButtons.OK:
                    // With a single button the click position is not read at all, so any outcome
                    // reports OK.
                    result = MsbResult.OK;
                    break;

                //ボタンが「OK」「キャンセル」
                case MsbButtons.OKCancel:
                    // Example: layout OKCancel with ClickButton Button2 yields Cancel, and Button1
                    // yields OK.
                    switch (mForm.ClickButton)
                    {
                        case MsgBoxForm.ClickButtonList.Button1:
                            result = MsbResult.OK;
                            break;

                        case MsgBoxForm.ClickButtonList.Button2:
                            result = MsbResult.Cancel;
                            break;
                    }
                    break;

                //ボタンが「中止」「再試行」「無視」
                case MsbButtons.AbortRetryIgnore:
                    // Positions follow the label order in SetupButtonList: Abort, Retry, Ignore.
                    switch (mForm.ClickButton)
                    {
                        case MsgBoxForm.ClickButtonList.Button1:
                            result = MsbResult.Abort;
                            break;

                        case MsgBoxForm.ClickButtonList.Button2:
                            result = MsbResult.Retry;
                            break;

                        case MsgBoxForm.ClickButtonList.Button3:
                            result = MsbResult.Ignore;
                            break;
                    }
                    break;

                //ボタンが「はい」「いいえ」「キャンセル」
                case MsbButtons.YesNoCancel:
                    switch (mForm.ClickButton)
                    {
                        case MsgBoxForm.ClickButtonList.Button1:
                            result = MsbResult.Yes;
                            break;

                        case MsgBoxForm.ClickButtonList.Button2:
                            result = MsbResult.No;
                            break;

                        case MsgBoxForm.ClickButtonList.Button3:
                            result = MsbResult.Cancel;
                            break;
                    }
                    break;

                //ボタンが「はい」「いいえ」
                case MsbButtons.YesNo:
                    // Yes and No take the first two positions, matching the order YesNo labels are
                    // added in SetupButtonList.
                    switch (mForm.ClickButton)
                    {
                        case MsgBoxForm.ClickButtonList.Button1:
                            result = MsbResult.Yes;
                            break;

                        case MsgBoxForm.ClickButtonList.Button2:
                            result = MsbResult.No;
                            break;
                    }
                    break;

                //ボタンが「再試行」「キャンセル」
                case MsbButtons.RetryCancel:
                    switch (mForm.ClickButton)
                    {
                        case MsgBoxForm.ClickButtonList.Button1:
                             // Retry is first here, not second as in AbortRetryIgnore, so the same
                             // position can mean different results depending on the layout passed
                             // in.
                             result = MsbResult.Retry;
                            break;

                        case MsgBoxForm.ClickButtonList.Button2:
                             result = MsbResult.Cancel;
                            break;
                    }
                    break;

                //ボタン5つ
                default:
                    // Any layout not named above maps positions one to one onto MsbResult.Button1
                    // through Button5 instead of a named result. This includes layouts for which
                    // SetupButtonList adds no labels.
                    switch (mForm.ClickButton)
                    {
                        case MsgBoxForm.ClickButtonList.Button1:
                            result = MsbResult.Button1;
                            break;

                        case MsgBoxForm.ClickButtonList.Button2:
                            result = MsbResult.Button2;
                            break;

                        case MsgBoxForm.ClickButtonList.Button3:
                            result = MsbResult.Button3;
                            break;

                        case MsgBoxForm.ClickButtonList.Button4:
                            result = MsbResult.Button4;
                            break;

                        case MsgBoxForm.ClickButtonList.Button5:
                            result = MsbResult.Button5;
                            break;
                    }
                    break;
            }
            // The showButton passed here must be the one used when the form's buttons were set up.
            // Otherwise positions are read against the wrong layout.
            return result;
        }     
        #endregion

        #endregion

        #endregion
    }
}
