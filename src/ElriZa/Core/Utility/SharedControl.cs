/*
 * Static WinForms helpers used by this library's forms and controls. Key-press handlers can cap
 * input by the count from SharedString.GetByteCountUni, while BackSpace, Enter, Tab, Alt
 * combinations and a few control characters are always let through. Controls are judged for
 * automatic input checks from InputErrorSetting flags, and the validation-suspend flag is read
 * from or written to the owning FormExBase. Control trees are flattened either into tab-order keys
 * or into plain depth-first order. File and folder dialogs are layered: preset methods create and
 * dispose a dialog and set its caption and filter, path overloads split the initial path, and the
 * base overload shows the dialog and returns an empty string unless the result is OK.
 */
#nullable disable
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Norroto.ElriZa.Core.Errors;
using Norroto.ElriZa.Core.Forms;
using Norroto.ElriZa.Core.My;

namespace Norroto.ElriZa.Core.Utility
{
    // ReSharper disable InconsistentNaming
    // ReSharper disable once HollowTypeName
    public class SharedControl
    // ReSharper restore InconsistentNaming
    {
        #region キーコントロール

        /// <summary>エンターキー及びタブキーの押下判定</summary>
        /// <param name="e">入力値</param>
        /// <returns>True：押下その他：False</returns>
        public static bool IsKeyPressEnterOrTabKey(KeyPressEventArgs e)
            => (e.KeyChar == Convert.ToChar(13) || e.KeyChar == Convert.ToChar(9)) &&
               (MyProject.Computer.Keyboard.AltKeyDown == false &&
                MyProject.Computer.Keyboard.CtrlKeyDown == false &&
                MyProject.Computer.Keyboard.ShiftKeyDown == false
                || MyProject.Computer.Keyboard.AltKeyDown == false &&
                MyProject.Computer.Keyboard.CtrlKeyDown == false &&
                MyProject.Computer.Keyboard.ShiftKeyDown == true);

        /// <summary>最大文字数を超えたKeyPress判定</summary>
        /// <param name="value">入力文字列</param>
        /// <param name="maxlen">最大文字数</param>
        /// <param name="selectlen">選択されている文字列</param>
        /// <param name="e">入力値</param>
        /// <param name="isLimit">判定を行うかどうか</param>
        /// <returns>
        ///     True：超えている
        ///     False：超えていない
        /// </returns>
        public static bool MaxLengthSJisKeyPress(string value, int maxlen, string selectlen, KeyPressEventArgs e,
            bool isLimit)
        {
            // 判定行わない場合は、処理を抜ける
            if (isLimit == false) return false;

            // 特殊キーは常に入力可能
            if (IsKeyPressSystemKey(e)) return false;

            // The projected size is the current count plus the typed character minus the selected
            // text it will replace. For example, if value counts 10, the key 1, the selection 2
            // and maxlen is 10, then 10 + 1 - 2 = 9 fits, while the same key with nothing selected
            // gives 11 and is rejected. A total equal to maxlen is still accepted, because only a
            // strictly greater total fails.
            if (SharedString.GetByteCountUni(value) + SharedString.GetByteCountUni(e.KeyChar.ToString())
                - SharedString.GetByteCountUni(selectlen) > maxlen)
            {
                // Marking the event handled stops the control from inserting the character; the
                // true result only tells the caller that the key was rejected.
                e.Handled = true;
                return true;
            }

            return false;
        }

        /// <summary>
        /// 特殊キー入力可能チェック
        /// ※仕様上、最大入力数に関わらず入力可能なキーを定義
        /// </summary>
        /// <param name="e"></param>
        /// <returns>True;許可キーが無ければFalse</returns>
        public static bool IsKeyPressSystemKey(KeyPressEventArgs e)
        {
            // [BackSpace]は常に入力可能
            if (e.KeyChar == Convert.ToChar(8)) return true;

            // [Enter]は常に入力可能
            if (e.KeyChar == Convert.ToChar(13)) return true;

            // [Tab]は常に入力可能
            if (e.KeyChar == Convert.ToChar(9)) return true;

            // Altキーが押されている場合は常に入力可能
            if (MyProject.Computer.Keyboard.AltKeyDown) return true;

            // Ctrl+a是常时可输的
            if (Strings.Asc(e.KeyChar) == 1) return true;

            // Ctrl+z是常时可输的
            if (Strings.Asc(e.KeyChar) == 26) return true;

            // Ctrl+x是常时可输的
            if (Strings.Asc(e.KeyChar) == 24) return true;

            // Ctrl+c是常时可输的
            if (Strings.Asc(e.KeyChar) == 3) return true;

            // Ctrl+v是常时可输的
            if (Strings.Asc(e.KeyChar) == 22) return true;

            // 特殊キー以外は入力チェック
            return false;
        }

        #endregion

        #region 汎用コントロール

        /// <summary>
        /// コントロールの自動チェック要否判定
        /// </summary>
        /// <param name="control">対象コントロール</param>
        /// <param name="errorSetting">エラーチェック設定</param>
        /// <returns>チェック対象：true 以外：false</returns>
        public static bool IsNeedControlAutoCheck(Control control, InputErrorSetting errorSetting)
        {
            // Passes isReadOnly as false, so this overload never excludes a control for being
            // read-only; the no-check, hidden and disabled rules still apply.
            return IsNeedControlAutoCheck(control, errorSetting, false);
        }

        /// <summary>
        /// コントロールの自動チェック要否判定
        /// </summary>
        /// <param name="control">対象コントロール</param>
        /// <param name="errorSetting">エラーチェック設定</param>
        /// <param name="isReadOnly">ReadOnly状態</param>
        /// <returns>チェック対象：true 以外：false</returns>
        public static bool IsNeedControlAutoCheck(Control control, InputErrorSetting errorSetting,
            bool isReadOnly)
        {
            // エラーチェック実施
            if (errorSetting.RunErrorCheck == EnumType.ControlErrorCheckMode.NoCheck)
                return false;

            // 表示状態を判断
            if (control.Visible == false && errorSetting.IsErrorCheckForHide == false)
                return false;

            // 有効・無効を判断
            if (control.Enabled == false && errorSetting.IsErrorCheckForDisabled == false)
                return false;

            // ReadOnly状態を判断
            if (isReadOnly && errorSetting.IsErrorCheckForReadOnly == false)
                return false;

            // チェック対象
            return true;
        }

        /// <summary>親フォームの[入力チェック]に必要なプロパティ「値検証の中断」を取得</summary>
        public static bool GetSuspendCheckValidate(Control ctrl)
        {
            // FindForm climbs the parent chain and gives null for a control not yet placed on a
            // form. In that case, as for a form that is not a FormExBase, validation counts as not
            // suspended.
            if (ctrl.FindForm() == null) return false;
            if (ctrl.FindForm() is not FormExBase fr) return false;
            return fr.SuspendCheckValidate;
        }

        /// <summary>親フォームの[入力チェック]に必要なプロパティ「値検証の中断」を設定</summary>
        public static void SetSuspendCheckValidate(Control ctrl, bool value)
        {
            // With no owning form, or one that is not a FormExBase, the value is dropped without
            // error, and a later GetSuspendCheckValidate on the same control returns false.
            if (ctrl.FindForm() == null) return;
            if (ctrl.FindForm() is FormExBase fr)
                fr.SuspendCheckValidate = value;
        }

        /// <summary>TabIndex順にソートされているコントロールリストを取得する</summary>
        public static SortedDictionary<string, Control> GetTabOrderControls(Control grp)
        {
            // Keys are strings of four-digit TabIndex segments, one per nesting level. String
            // ordering therefore matches tab order within each level, and a container's key, being
            // a prefix of its children's keys, comes before them.
            var result = new SortedDictionary<string, Control>();
            // An empty prefix makes top-level keys exactly four digits long, e.g. TabIndex 3 gives
            // 0003.
            GetTabOrderControls(grp, result, "");
            return result;
        }

        /// <summary>
        /// TabIndex順にソートされているコントロールリストを取得する
        /// </summary>
        /// <param name="grp">コントロール</param>
        /// <param name="result">取得結果</param>
        /// <param name="parentID">親コントロールのTabIndex</param>
        private static void GetTabOrderControls(Control grp, SortedDictionary<string, Control> result,
            string parentID)
        {
            string key;
            // Children are recursed into before their container is added, but insertion order does
            // not matter because the dictionary orders entries by key.
            foreach (Control ctrl in grp.Controls)
            {
                // Zero padding keeps every segment the same width so 0010 sorts after 0009; a
                // child with TabIndex 5 inside a parent with TabIndex 12 gets the key 00120005.
                key = parentID + ctrl.TabIndex.ToString().PadLeft(4, '0');

                // 子コントロールがあれば再起検索する
                if (ctrl.Controls.Count > 0)
                    GetTabOrderControls(ctrl, result, key);

                // コントロールを結果に追加する
                // Mono は NumericUpDown の名前なし内部コントロールに同じ TabIndex を付けるため、件数も付けて重複を避ける
                if (result.ContainsKey(key))
                    result.Add(key + ctrl.Name + result.Count, ctrl);
                else
                    result.Add(key, ctrl);
            }
        }

        /// <summary>子コントロールを列挙する</summary>
        /// <param name="grp">親となるコントロール</param>
        /// <returns>子コントロールのList</returns>
        public static List<Control> GetChildControls(Control grp)
        {
            // Unlike GetTabOrderControls, the list keeps each Controls collection's own order,
            // depth first, with every control placed before its descendants; the starting control
            // itself is not included.
            var result = new List<Control>();
            GetChildControls(grp, ref result);
            return result;
        }

        /// <summary>
        /// 子コントロールを列挙する
        /// </summary>
        /// <param name="grp">親となるコントロール</param>
        /// <param name="result">出力結果</param>
        private static void GetChildControls(Control grp, ref List<Control> result)
        {
            foreach (Control ctrl in grp.Controls)
            {
                // コントロールを結果に追加する
                result.Add(ctrl);

                // 子コントロールがあれば再起検索する
                if (ctrl.Controls.Count > 0)
                    GetChildControls(ctrl, ref result);
            }
        }
        #endregion

        #region 擬似コントロール

        /// <summary>
        /// ファイル選択ダイアログ（OpenFileDialog）を開く
        /// </summary>
        /// <param name="dlg">ダイアログインスタンス</param>
        /// <returns>選択したファイルパス</returns>
        public static string ShowOpenFileDialog(OpenFileDialog dlg)
        {
            // Any result other than OK, such as Cancel or closing the window, yields an empty
            // string, which all the dialog helpers here use to mean nothing was chosen.
            if (dlg.ShowDialog() != DialogResult.OK)
                return "";

            return dlg.FileName;
        }

        /// <summary>
        /// ファイル選択ダイアログ（OpenFileDialog）を開く
        /// </summary>
        /// <param name="dlg">ダイアログインスタンス</param>
        /// <param name="initialDirectory">初期ディレクトリ</param>
        /// <param name="initialFile">初期ファイル</param>
        /// <returns>選択したファイルパス</returns>
        public static string ShowOpenFileDialog(OpenFileDialog dlg, string initialDirectory,
            string initialFile)
        {
            // Null or empty arguments leave the dialog's existing InitialDirectory and FileName
            // untouched, so a caller-supplied dialog keeps values it already had.
            if (!string.IsNullOrEmpty(initialDirectory))
                dlg.InitialDirectory = initialDirectory;

            if (!string.IsNullOrEmpty(initialFile))
                dlg.FileName = initialFile;

            return ShowOpenFileDialog(dlg);
        }

        /// <summary>
        /// ファイル選択ダイアログ（OpenFileDialog）を開く
        /// </summary>
        /// <param name="dlg">ダイアログインスタンス</param>
        /// <param name="initialPath">初期パス（ディレクトリ+ファイル）</param>
        /// <returns>選択したファイルパス</returns>
        public static string ShowOpenFileDialog(OpenFileDialog dlg, string initialPath)
        {
            var initialDirectory = "";
            var initialFile = "";
            // A null or empty initialPath leaves both parts empty, so the next overload changes
            // nothing on the dialog.
            if (!string.IsNullOrEmpty(initialPath))
            {
                // For C:\data\in.csv this gives C:\data and in.csv; a path ending in a separator
                // gives an empty file name, so only the directory is applied.
                initialDirectory = System.IO.Path.GetDirectoryName(initialPath);
                initialFile = System.IO.Path.GetFileName(initialPath);
            }

            return ShowOpenFileDialog(dlg, initialDirectory, initialFile);
        }

        /// <summary>
        /// Shared by both CSV open helpers. Because the CSV entry comes first in the filter, it is
        /// the type shown initially under the default FilterIndex of 1.
        /// </summary>
        protected static void ShowOpenFileDialogInitCsv(OpenFileDialog dlg)
        {
            dlg.Title = "ファイルを選択してください";
            dlg.Filter = "CSVファイル|*.csv|すべてのファイル|*.*";
        }

        /// <summary>
        /// ファイル選択ダイアログ（OpenFileDialog）を開く
        /// </summary>
        /// <param name="initialDirectory">初期ディレクトリ</param>
        /// <param name="initialFile">初期ファイル名</param>
        /// <returns>選択したファイルパス</returns>
        public static string ShowOpenFileDialogCsv(string initialDirectory, string initialFile)
        {
            // The dialog is disposed when the using block ends, after the chosen path has already
            // been returned as a string; a fresh dialog per call means no earlier settings carry
            // over.
            using (var dlg = new OpenFileDialog())
            {
                ShowOpenFileDialogInitCsv(dlg);

                return ShowOpenFileDialog(dlg, initialDirectory, initialFile);
            }
        }

        /// <summary>
        /// ファイル選択ダイアログ（OpenFileDialog）を開く
        /// </summary>
        /// <param name="initialPath">初期パス（ディレクトリ+ファイル</param>
        /// <returns>選択したファイルパス</returns>
        public static string ShowOpenFileDialogCsv(string initialPath)
        {
            using (var dlg = new OpenFileDialog())
            {
                ShowOpenFileDialogInitCsv(dlg);

                return ShowOpenFileDialog(dlg, initialPath);
            }
        }

        /// <summary>
        /// Uses the same caption as the CSV preset; only the filter differs, listing text files
        /// first.
        /// </summary>
        protected static void ShowOpenFileDialogInitTxt(OpenFileDialog dlg)
        {
            dlg.Title = "ファイルを選択してください";
            dlg.Filter = "テキストファイル|*.txt|すべてのファイル|*.*";
        }

        /// <summary>
        /// ファイル選択ダイアログ（OpenFileDialog）を開く
        /// </summary>
        /// <param name="initialDirectory">初期ディレクトリ</param>
        /// <param name="initialFile">初期ファイル名</param>
        /// <returns>選択したファイルパス</returns>
        public static string ShowOpenFileDialogTxt(string initialDirectory, string initialFile)
        {
            using (var dlg = new OpenFileDialog())
            {
                ShowOpenFileDialogInitTxt(dlg);

                return ShowOpenFileDialog(dlg, initialDirectory, initialFile);
            }
        }

        /// <summary>
        /// ファイル選択ダイアログ（OpenFileDialog）を開く
        /// </summary>
        /// <param name="initialPath">初期パス（ディレクトリ+ファイル</param>
        /// <returns>選択したファイルパス</returns>
        public static string ShowOpenFileDialogTxt(string initialPath)
        {
            using (var dlg = new OpenFileDialog())
            {
                ShowOpenFileDialogInitTxt(dlg);

                return ShowOpenFileDialog(dlg, initialPath);
            }
        }

        /// <summary>
        /// Only an all-files entry is offered, so the dialog does not narrow the listed files by
        /// type.
        /// </summary>
        protected static void ShowOpenFileDialogInitAll(OpenFileDialog dlg)
        {
            dlg.Title = "ファイルを選択してください";
            dlg.Filter = "すべてのファイル|*.*";
        }

        /// <summary>
        /// ファイル選択ダイアログ（OpenFileDialog）を開く
        /// </summary>
        /// <param name="initialDirectory">初期ディレクトリ</param>
        /// <param name="initialFile">初期ファイル名</param>
        /// <returns>選択したファイルパス</returns>
        public static string ShowOpenFileDialogAll(string initialDirectory, string initialFile)
        {
            using (var dlg = new OpenFileDialog())
            {
                ShowOpenFileDialogInitAll(dlg);

                return ShowOpenFileDialog(dlg, initialDirectory, initialFile);
            }
        }

        /// <summary>
        /// ファイル選択ダイアログ（OpenFileDialog）を開く
        /// </summary>
        /// <param name="initialPath">初期パス（ディレクトリ+ファイル</param>
        /// <returns>選択したファイルパス</returns>
        public static string ShowOpenFileDialogAll(string initialPath)
        {
            using (var dlg = new OpenFileDialog())
            {
                ShowOpenFileDialogInitAll(dlg);

                return ShowOpenFileDialog(dlg, initialPath);
            }
        }

        /// <summary>
        /// ファイル選択ダイアログ（SaveFileDialog）を開く
        /// </summary>
        /// <param name="dlg">ダイアログインスタンス</param>
        /// <returns>選択したファイルパス</returns>
        public static string ShowSaveFileDialog(SaveFileDialog dlg)
        {
            // Follows the same empty-string convention as ShowOpenFileDialog; only an OK result
            // returns the chosen or typed name.
            if (dlg.ShowDialog() != DialogResult.OK)
                return "";

            return dlg.FileName;
        }

        /// <summary>
        /// ファイル選択ダイアログ（SaveFileDialog）を開く
        /// </summary>
        /// <param name="dlg">ダイアログインスタンス</param>
        /// <param name="initialDirectory">初期ディレクトリ</param>
        /// <param name="initialFile">初期ファイル</param>
        /// <returns>選択したファイルパス</returns>
        public static string ShowSaveFileDialog(SaveFileDialog dlg, string initialDirectory,
            string initialFile)
        {
            // As with the open dialog, empty values keep the dialog's current settings; a
            // non-empty file name becomes the suggested save name.
            if (!string.IsNullOrEmpty(initialDirectory))
                dlg.InitialDirectory = initialDirectory;

            if (!string.IsNullOrEmpty(initialFile))
                dlg.FileName = initialFile;

            return ShowSaveFileDialog(dlg);
        }

        /// <summary>
        /// ファイル選択ダイアログ（SaveFileDialog）を開く
        /// </summary>
        /// <param name="dlg">ダイアログインスタンス</param>
        /// <param name="initialPath">初期パス（ディレクトリ+ファイル）</param>
        /// <returns>選択したファイルパス</returns>
        public static string ShowSaveFileDialog(SaveFileDialog dlg, string initialPath)
        {
            var initialDirectory = "";
            var initialFile = "";
            if (!string.IsNullOrEmpty(initialPath))
            {
                // GetDirectoryName returns null for a root path such as C:\, and
                // string.IsNullOrEmpty in the next overload treats that the same as no directory.
                initialDirectory = System.IO.Path.GetDirectoryName(initialPath);
                initialFile = System.IO.Path.GetFileName(initialPath);
            }

            return ShowSaveFileDialog(dlg, initialDirectory, initialFile);
        }

        /// <summary>
        /// The save presets differ from the open presets only in their caption, which asks the user
        /// to choose or type a file name.
        /// </summary>
        protected static void ShowSaveFileDialogInitCsv(SaveFileDialog dlg)
        {
            dlg.Title = "保存するファイル名を選択又は入力してください";
            dlg.Filter = "CSVファイル|*.csv|すべてのファイル|*.*";
        }

        /// <summary>
        /// ファイル選択ダイアログ（SaveFileDialog）を開く
        /// </summary>
        /// <param name="initialDirectory">初期ディレクトリ</param>
        /// <param name="initialFile">初期ファイル名</param>
        /// <returns>選択したファイルパス</returns>
        public static string ShowSaveFileDialogCsv(string initialDirectory, string initialFile)
        {
            using (var dlg = new SaveFileDialog())
            {
                ShowSaveFileDialogInitCsv(dlg);

                return ShowSaveFileDialog(dlg, initialDirectory, initialFile);
            }
        }

        /// <summary>
        /// ファイル選択ダイアログ（SaveFileDialog）を開く
        /// </summary>
        /// <param name="initialPath">初期パス（ディレクトリ+ファイル</param>
        /// <returns>選択したファイルパス</returns>
        public static string ShowSaveFileDialogCsv(string initialPath)
        {
            using (var dlg = new SaveFileDialog())
            {
                ShowSaveFileDialogInitCsv(dlg);

                return ShowSaveFileDialog(dlg, initialPath);
            }
        }

        protected static void ShowSaveFileDialogInitTxt(SaveFileDialog dlg)
        {
            dlg.Title = "保存するファイル名を選択又は入力してください";
            dlg.Filter = "テキストファイル|*.txt|すべてのファイル|*.*";
        }

        /// <summary>
        /// ファイル選択ダイアログ（SaveFileDialog）を開く
        /// </summary>
        /// <param name="initialDirectory">初期ディレクトリ</param>
        /// <param name="initialFile">初期ファイル名</param>
        /// <returns>選択したファイルパス</returns>
        public static string ShowSaveFileDialogTxt(string initialDirectory, string initialFile)
        {
            using (var dlg = new SaveFileDialog())
            {
                ShowSaveFileDialogInitTxt(dlg);

                return ShowSaveFileDialog(dlg, initialDirectory, initialFile);
            }
        }

        /// <summary>
        /// ファイル選択ダイアログ（SaveFileDialog）を開く
        /// </summary>
        /// <param name="initialPath">初期パス（ディレクトリ+ファイル</param>
        /// <returns>選択したファイルパス</returns>
        public static string ShowSaveFileDialogTxt(string initialPath)
        {
            using (var dlg = new SaveFileDialog())
            {
                ShowSaveFileDialogInitTxt(dlg);

                return ShowSaveFileDialog(dlg, initialPath);
            }
        }

        protected static void ShowSaveFileDialogInitAll(SaveFileDialog dlg)
        {
            dlg.Title = "保存するファイル名を選択又は入力してください";
            dlg.Filter = "すべてのファイル|*.*";
        }

        /// <summary>
        /// ファイル選択ダイアログ（SaveFileDialog）を開く
        /// </summary>
        /// <param name="initialDirectory">初期ディレクトリ</param>
        /// <param name="initialFile">初期ファイル名</param>
        /// <returns>選択したファイルパス</returns>
        public static string ShowSaveFileDialogAll(string initialDirectory, string initialFile)
        {
            using (var dlg = new SaveFileDialog())
            {
                ShowSaveFileDialogInitAll(dlg);

                return ShowSaveFileDialog(dlg, initialDirectory, initialFile);
            }
        }

        /// <summary>
        /// ファイル選択ダイアログ（SaveFileDialog）を開く
        /// </summary>
        /// <param name="initialPath">初期パス（ディレクトリ+ファイル</param>
        /// <returns>選択したファイルパス</returns>
        public static string ShowSaveFileDialogAll(string initialPath)
        {
            using (var dlg = new SaveFileDialog())
            {
                ShowSaveFileDialogInitAll(dlg);

                return ShowSaveFileDialog(dlg, initialPath);
            }
        }

        /// <summary>フォルダ選択ダイアログを開く</summary>
        /// <param name="dlg">フォルダ選択ダイアログ</param>
        /// <returns>選択したファイルパス</returns>
        public static string ShowFolderBrowserDialog(FolderBrowserDialog dlg)
        {
            // Returns SelectedPath rather than a file name; a cancelled dialog gives an empty
            // string, like the file helpers.
            if (dlg.ShowDialog() != DialogResult.OK)
                return "";

            return dlg.SelectedPath;
        }

        /// <summary>フォルダ選択ダイアログを開く</summary>
        /// <param name="dlg">フォルダ選択ダイアログ</param>
        /// <param name="initialDirectory">初期ディレクトリ</param>
        /// <returns>選択したファイルパス</returns>
        public static string ShowFolderBrowserDialog(FolderBrowserDialog dlg, string initialDirectory)
        {
            // The starting folder is set through SelectedPath; an empty argument leaves it
            // unchanged.
            if (!string.IsNullOrEmpty(initialDirectory))
                dlg.SelectedPath = initialDirectory;

            return ShowFolderBrowserDialog(dlg);
        }

        /// <summary>
        /// The read and write folder presets differ only in the description text shown in the
        /// dialog.
        /// </summary>
        protected static void ShowFolderBrowserDialogInitRead(FolderBrowserDialog dlg)
        {
            dlg.Description = "読込み先を選択してください";
        }

        /// <summary>フォルダ選択ダイアログ（読込み）を開く</summary>
        /// <param name="initialDirectory">初期ディレクトリ</param>
        /// <returns>選択したファイルパス</returns>
        public static string ShowFolderBrowserDialogRead(string initialDirectory)
        {
            using (var dlg = new FolderBrowserDialog())
            {
                ShowFolderBrowserDialogInitRead(dlg);

                return ShowFolderBrowserDialog(dlg, initialDirectory);
            }
        }

        protected static void ShowFolderBrowserDialogInitWrite(FolderBrowserDialog dlg)
        {
            dlg.Description = "出力先を選択してください";
        }

        /// <summary>フォルダ選択ダイアログ（出力）を開く</summary>
        /// <param name="initialDirectory">初期ディレクトリ</param>
        /// <returns>選択したファイルパス</returns>
        public static string ShowFolderBrowserDialogWrite(string initialDirectory)
        {
            using (var dlg = new FolderBrowserDialog())
            {
                ShowFolderBrowserDialogInitWrite(dlg);

                return ShowFolderBrowserDialog(dlg, initialDirectory);
            }
        }
        #endregion

        #region コントロール共通
        /// <summary>
        /// Walks upward from the immediate parent of ctrl to the top, returning true at the first
        /// ancestor whose Name equals cntn.Name. Matching is by name rather than by reference, and
        /// ctrl itself is never compared, so a control with no parent gives false.
        /// </summary>
        public static bool IsContainer(Control ctrl, Control cntn)
        {
            Control ctr1 = ctrl;
            while (ctr1.Parent != null)
            {
                ctr1 = ctr1.Parent;
                // Ordinal comparison is exact and case-sensitive.
                if (string.CompareOrdinal(ctr1.Name, cntn.Name) == 0)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Acts only when the form's active control is a ButtonExBase with IsEnterKeyMoveClick set;
        /// any other control, or no active control, falls through the switch and nothing happens.
        /// </summary>
        public static void EnterKeyMoveClick(Form frm)
        {
            switch (frm.ActiveControl)
            {
                case ButtonExBase bt:
                    // PerformClick raises the button's Click as if the user had clicked it, so its
                    // handlers run on this path.
                    if (bt.IsEnterKeyMoveClick)
                        bt.PerformClick();

                    break;
            }
        }

        /// <summary>
        /// Copies src.Enabled onto every linked control once; nothing is subscribed, so it has to
        /// be called again after src changes. A null or empty list returns at once, and entries
        /// without a LinkControl are skipped.
        /// </summary>
        protected internal static void LinkEnabledExcute(Control src, List<LinkControlSetteing> infoList)
        {
            if (infoList == null || infoList.Count <= 0) return;

            foreach (var info in infoList)
                if (info.LinkControl != null)
                    info.LinkControl.Enabled = src.Enabled;
        }

        /// <summary>
        /// Uses the same pattern for Visible. In WinForms, src.Visible also reads false while a
        /// parent is hidden, so in that case the linked controls are hidden as well.
        /// </summary>
        protected internal static void LinkEnabledVisible(Control src, List<LinkControlSetteing> infoList)
        {
            if (infoList == null || infoList.Count <= 0) return;

            foreach (var info in infoList)
                if (info.LinkControl != null)
                    info.LinkControl.Visible = src.Visible;
        }
        #endregion

    }
}
