/*
 * Defines a DataGridView combo box column that adds designer-set options for Enter-key tab stops,
 * linking to another column, empty-row deletion, required selection, multi-column drop-downs and a
 * search feature. The properties mostly just store values that other grid and form classes read.
 * ControlSearchExcute is the active path: it ends any edit, opens either the built-in search
 * dialog or a user search event, and writes the chosen value into the current item of the grid's
 * BindingSource through reflection. It then re-runs the cell error check and puts the cell back
 * into edit mode. Clone copies every extended setting so designer copies of the column keep them.
 */
using Norroto.ElriZa.Core.EnumType;
using Norroto.ElriZa.Core.Exceptions;
using Norroto.ElriZa.Core.Intfs;

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Norroto.ElriZa.Core.Forms.DataGridViewColumn
{
    /// <summary>
    /// SCatコンボボックス列基本クラス
    /// </summary>
    [ToolboxBitmap(typeof(DataGridViewComboBoxColumn))]
    public class DataGridViewComboBoxColumnExBase : DataGridViewComboBoxColumn, IInputGridColumn, IGridItemLink, IDeleteEmptyRows, IControlSearch
    {
        /// <summary>
        /// Defaults to true, so Enter-key navigation stops on this column's cells unless the
        /// designer turns it off.
        /// </summary>
        private bool _cellTabStop = true;
        /// <summary>Enterキー押下時のセルTabStop情報を設定します。</summary>
        [Browsable(true), DefaultValue(true), Description("Enterキー押下時のセルTabStop情報を設定します。"), Category("Extend - 動作")]
        public bool CellTabStop
        {
            get { return _cellTabStop; }
            set { _cellTabStop = value; }
        }

        /// <summary>このセルに入力された内容に連動するテキストスタイルが設定されている列の名前を取得／設定します。</summary>
        private string _linkTextColumnName = "";

        #region イベント宣言

        /// <summary>
        /// Private backing delegates for the explicitly implemented IControlSearch events below;
        /// callers see those events only through the interface, not on the column's public surface.
        /// </summary>
        private IControlSearch.ControlSearchingEventHandler ControlSearchingEvent;
        private IControlSearch.ControlSearchedEventHandler ControlSearchedEvent;
        private IControlSearch.UserControlSearchEventHandler UserControlSearchEvent;

        /// <summary>
        /// Custom add/remove accessors just combine or remove handlers on the backing delegate
        /// field; no other logic runs when subscribing.
        /// </summary>
        event IControlSearch.ControlSearchingEventHandler IControlSearch.ControlSearching
        {
            add { ControlSearchingEvent += value; }
            remove { ControlSearchingEvent -= value; }
        }

        event IControlSearch.ControlSearchedEventHandler IControlSearch.ControlSearched
        {
            add { ControlSearchedEvent += value; }
            remove { ControlSearchedEvent -= value; }
        }

        event IControlSearch.UserControlSearchEventHandler IControlSearch.UserControlSearch
        {
            add { UserControlSearchEvent += value; }
            remove { UserControlSearchEvent -= value; }
        }

        /// <summary>
        /// Unlike the three events above, this one is a plain public field-like event declared
        /// directly on the column.
        /// </summary>
        public event IControlSearch.SemiAutoSearchEventHandler SemiAutoSearch;

        #endregion イベント宣言

        /// <summary>
        /// An empty name means no link; IsMustLinkExcute treats both null and empty as unlinked.
        /// </summary>
        [Browsable(true), DefaultValue(""), Description("このセルに入力された内容に連動するテキストスタイルが設定されている列の名前を取得／設定します。")]
        [Category("Extend - 動作")]
        public string LinkTextColumnName { get => _linkTextColumnName; set => _linkTextColumnName = value; }

        /// <summary>
        /// Off by default, so linking is not run automatically unless it is enabled here.
        /// </summary>
        private bool _isAutoLink = false;
        /// <summary>データソースの変更時なども自動的に連動処理を実行するかを取得／設定します。</summary>
        [Browsable(true), DefaultValue(false), Description("データソースの変更時なども自動的に連動処理を実行するかを取得／設定します。")]
        [Category("Extend - 動作")]
        public bool IsAutoLink { get => _isAutoLink; set => _isAutoLink = value; }

        /// <summary>
        /// When false, IsEmptyValue always reports the cell as empty, so this column never keeps a
        /// row from being auto-deleted.
        /// </summary>
        private bool _isJudgeDeleteEmptyRows = true;
        /// <summary>自動行削除の判定値とする場合はTrueを設定してください</summary>
        [Browsable(true), DefaultValue(true), Description("自動行削除の判定値とする場合はTrueを設定してください。")]
        [Category("Extend - 動作")]
        public bool IsJudgeDeleteEmptyRows { get => _isJudgeDeleteEmptyRows; set => _isJudgeDeleteEmptyRows = value; }

        /// <summary>
        /// Compared as a string against the cell value's ToString() in IsEmptyValue; null is
        /// treated the same as an empty string there.
        /// </summary>
        private string _isJudgeDeleteEmptyValue = "";
        /// <summary>自動行削除で 未入力と判断される値を設定してください</summary>
        [Browsable(true), DefaultValue(true), Description("自動行削除で未入力と判断される値を設定してください。")]
        [Category("Extend - 動作")]
        public string IsJudgeDeleteEmptyValue { get => _isJudgeDeleteEmptyValue; set => _isJudgeDeleteEmptyValue = value; }

        /// <summary>
        /// Defaults to true, so required-selection checking is on unless it is disabled here.
        /// </summary>
        private bool _isMustSelect = true;
        /// <summary>必須選択チェックを行うかを設定します。必須チェックを行う場合はTrueに設定してください。</summary>
        [Browsable(true), DefaultValue(true), Description("必須選択チェックを行うかを設定します。必須チェックを行う場合はTrueに設定してください。")]
        [Category("Extend - エラーチェック")]
        public bool IsMustSelect { get => _isMustSelect; set => _isMustSelect = value; }

        /// <summary>
        /// Per its description, multi-column display needs DrawMode set to OwnerDrawFixed; this
        /// column only stores the flag.
        /// </summary>
        private bool _isMultiColumn = false;

        /// <summary>コンボボックスドロップダウン時のマルチカラムを使用するかを取得／設定します。</summary>
        [Browsable(true), DefaultValue(false), Description("マルチカラムを使用する場合はTrueを指定します。このプロパティを使用する場合は、[ DrawMode = OwnerDrawFixed ]に設定してください")]
        [Category("Extend - マルチカラム")]
        public bool IsMultiColumn { get => _isMultiColumn; set => _isMultiColumn = value; }

        /// <summary>
        /// Four fixed setting slots; the descriptions ask for them to be filled in order starting
        /// from 1. DesignerSerializationVisibility.Content makes the designer serialize their inner
        /// properties rather than replace the object.
        /// </summary>
        private ComboMultiColumnSetting _multiColumnSetting1 = new ComboMultiColumnSetting();
        [Browsable(true), Description("マルチカラムを使用する場合の設定情報(１)です。１から順に設定してください"), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Category("Extend - マルチカラム")]
        public ComboMultiColumnSetting MultiColumnSetting1 { get => _multiColumnSetting1; set => _multiColumnSetting1 = value; }

        private ComboMultiColumnSetting _multiColumnSetting2 = new ComboMultiColumnSetting();
        [Browsable(true), Description("マルチカラムを使用する場合の設定情報(２)です。１から順に設定してください"), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Category("Extend - マルチカラム")]
        public ComboMultiColumnSetting MultiColumnSetting2 { get => _multiColumnSetting2; set => _multiColumnSetting2 = value; }

        private ComboMultiColumnSetting _multiColumnSetting3 = new ComboMultiColumnSetting();
        [Browsable(true), Description("マルチカラムを使用する場合の設定情報(３)です。１から順に設定してください"), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Category("Extend - マルチカラム")]
        public ComboMultiColumnSetting MultiColumnSetting3 { get => _multiColumnSetting3; set => _multiColumnSetting3 = value; }

        private ComboMultiColumnSetting _multiColumnSetting4 = new ComboMultiColumnSetting();
        [Browsable(true), Description("マルチカラムを使用する場合の設定情報(４)です。１から順に設定してください"), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Category("Extend - マルチカラム")]
        public ComboMultiColumnSetting MultiColumnSetting4 { get => _multiColumnSetting4; set => _multiColumnSetting4 = value; }

        /// <summary>
        /// Stored separately from the base column; the default is DropDownList, which lets the user
        /// pick only from the list.
        /// </summary>
        private ComboBoxStyle _dropDownStyle = ComboBoxStyle.DropDownList;
        [Browsable(true), DefaultValue(typeof(ComboBoxStyle), "DropDownList"), Description("コンボボックスのスタイルを設定します。")]
        [Category("Extend - 表示")]
        public ComboBoxStyle DropDownStyle { get => _dropDownStyle; set => _dropDownStyle = value; }

        /// <summary>
        /// Defaults to Auto; how each value is shown is decided by the code that reads this
        /// property.
        /// </summary>
        private DataGridViewColumnShowSearchIcon _showSearchIcon = DataGridViewColumnShowSearchIcon.Auto;
        /// <summary>検索アイコンの表示方法を設定します。</summary>
        [Browsable(true), DefaultValue(typeof(DataGridViewColumnShowSearchIcon), "Auto"), Description("検索アイコンの表示方法を設定します。")]
        [Category("Extend - 表示")]
        public DataGridViewColumnShowSearchIcon ShowSearchIcon { get => _showSearchIcon; set => _showSearchIcon = value; }

        /// <summary>検索動作モードを取得／設定します。</summary>
        private ControlSearchModeList _controlSearchMode = ControlSearchModeList.None;
        /// <summary>検索動作モードを取得／設定します。</summary>
        [Browsable(true), DefaultValue(typeof(ControlSearchModeList), "None"), Description("検索動作モードを取得／設定します。")]
        [Category("Extend - 検索")]
        public ControlSearchModeList ControlSearchMode { get => _controlSearchMode; set => _controlSearchMode = value; }

        /// <summary>検索画面とのやり取りに使用するパラメータを設定してください。</summary>
        private EasySearchWindowParams _easySearchParams = new EasySearchWindowParams();
        /// <summary>
        /// EasySearchParams is get-only, so the designer edits the existing object's contents. The
        /// protected write-only SetEasySearchParams below is the only way to replace it, and Clone
        /// uses that to hand the params to the copy.
        /// </summary>
        [Browsable(true), Description("検索画面とのやり取りに使用するパラメータを設定してください。")]
        [Category("Extend - 検索"), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public EasySearchWindowParams EasySearchParams => _easySearchParams;

        // 特殊コントロール用　Designerに表示しない
        [Browsable(false)]
        protected EasySearchWindowParams SetEasySearchParams { set => _easySearchParams = value; }

        /// <summary>規定クラスの場合、インターフェイスの実装に実際に処理を追加（オーバーライド）してください</summary>
        protected internal virtual void SearchIconClickAddHandler(LabelExBase ctl)
        { }

        /// <summary>規定クラスの場合、インターフェイスの実装に実際に処理を追加（オーバーライド）してください</summary>
        void IControlSearch.SearchIconClickAddHandler(LabelExBase ctl)
        {
            // The explicit interface member forwards to the protected virtual method, so a
            // subclass can override it and still be reached through IControlSearch.
            SearchIconClickAddHandler(ctl);
        }

        /// <summary>
        /// 連動指定時　必ず連動処理実行列とするかをチェック
        /// </summary>
        /// <returns>True:連動処理 False:連動処理未実行</returns>
        public bool IsMustLinkExcute()
        {
            // Returns true only when a link column name is set; for example "" and null both give
            // false, and "Name" gives true.
            if (string.IsNullOrEmpty(LinkTextColumnName))
            { return false; }
            return true;
        }

        /// <summary>
        /// 行中の指定の項目が未入力（自動行削除対象）かを判定
        /// </summary>
        /// <param name="value">判定したい値（String）</param>
        /// <returns>True:行削除可能（値が未入力状態） False:行削除対象外（値が入力されてる状態）</returns>
        public bool IsEmptyValue(Object value)
        {
            // A column that is not used for the deletion check counts as empty, so it never blocks
            // deleting the row.
            if (IsJudgeDeleteEmptyRows == false)
            {
                return true;
            }

            // A null cell value becomes "", so null and an empty string are judged the same way.
            var val = "";
            if (value != null)
            {
                val = value.ToString() ?? "";
            }

            // Exact, case-sensitive string match. For example, with IsJudgeDeleteEmptyValue "0", a
            // value of 0 gives "0" and returns true, while 1 returns false. With the default "",
            // only null or "" count as empty.
            if (val == (IsJudgeDeleteEmptyValue ?? ""))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 検索機能
        /// </summary>
        public void ControlSearchExcute()
        {
            // Both casts assume the column sits in a DataGridViewExBase hosted on a FormExBase;
            // any other grid or form type throws InvalidCastException here, before the try block.
            var DGV = (DataGridViewExBase)base.DataGridView;
            var frm = (FormExBase)DGV.FindForm();

            // Ends any edit first so the cell's pending input is committed before the search
            // replaces the value.
            if (DGV.CurrentCell != null && DGV.CurrentCell.IsInEditMode)
            {
                DGV.EndEdit();
            }

            try
            {
                // Everything from here on runs under try/finally, so the wait cursor and both
                // suppression flags are reset even when a search throws.
                Cursor.Current = Cursors.WaitCursor;

                // Keeps the cell from entering edit mode, and stops the Enter-time error tooltip,
                // while the dialog or search handler moves focus around.
                DGV.CellEnterForceNoEdit = true;  //  強制読み取り専用への変更
                frm.SuspendEnterErrorToolTip = true;  //  Enter時のツールチップ表示停止

                // Only EasySearch and UserSearch are handled. Any other mode, including the
                // default None, reaches the default branch and throws.
                switch (_controlSearchMode)
                {
                    case ControlSearchModeList.EasySearch:

                        //  検索前イベントを発生させる
                        var IngEvent = new ColumnControlSearchingEventArgs(this);
                        // Raising the searching event first lets a handler supply
                        // UseSearchDataSource before the dialog is built.
                        DGV.OnColumnControlSearching(IngEvent);

                        //  検索データソースの入れ替え
                        using (var sw = new EasySearchWindow())
                        {
                            // When no handler sets a replacement source, the dialog searches the
                            // column's own combo DataSource.
                            if (IngEvent.UseSearchDataSource == null)
                            {
                                _easySearchParams.SearchDataSource = DataSource;
                            }
                            else
                            {
                                _easySearchParams.SearchDataSource = IngEvent.UseSearchDataSource;
                            }

                            //  検索用パラメータの取得
                            sw.EsParams = _easySearchParams;

                            //  ポップアップを閉じる
                            frm.ErrorPopupHide();

                            //  検索画面表示
                            sw.ShowDialog(DGV.FindForm());

                            //  検索がキャンセルされなかった場合
                            if (_easySearchParams.IsSearchCancel == false)
                            {
                                // The address is captured before the data source changes, because
                                // removing and re-adding the item moves the current cell. It is
                                // used later to restore the selection.
                                var RefreshCellAdr = DGV.CurrentCellAddress; // 画面再描画範囲のためのカレントセル情報　下記処理で変わるのであらかじめ取っておく
                                // The target property comes from the column at the current cell's
                                // index, and its DataPropertyName names the property that gets the
                                // result.
                                var col = DGV.Columns[RefreshCellAdr.X];

                                // Results are written into the bound objects rather than the cell,
                                // so this path works only when the grid is bound through a
                                // BindingSource.
                                if (DGV.DataSource is BindingSource == false)
                                {
                                    throw new BaseException("簡易検索ではDataGridView.DataSourceにBindingSourceを設定する必要があります", false);
                                }
                                //  データソースを取得しデータソースのCurrentRowに値を設定
                                var bs = (BindingSource)DGV.DataSource;
                                // Handles the case where the user is typing in the grid's trailing
                                // new row, which has no committed item yet.
                                if (DGV.CurrentRow.IsNewRow && DGV.AllowUserToAddRows == true)
                                {
                                    //  最終行に入力中の場合の処理
                                    //  AllowUserToAddRows は一時的に入力できなくする必要があるためリリースモードでも止められない気がします(AddNew実行後に最終行を削除するとマズイ気がする)
                                    try
                                    {
                                        // Turning off user row adding while the list is reshaped
                                        // keeps the grid from showing its own new row during
                                        // RemoveAt and AddNew. The finally block below always
                                        // turns it back on, even if a step throws.
                                        DGV.AllowUserToAddRows = false;

                                        //  tryを入れるのは何かあった場合に変更状態のままにすると怖いので、必ずTrue戻すようにするため
                                        frm.SuspendEnterErrorToolTip = true;

                                        //  入力中行を削除する
                                        bs.RemoveAt(bs.Count - 1);

                                        //  リストに新しいレコードを追加
                                        var referenceObject = bs.AddNew();
                                        // Sets the selected value on the new item by reflection,
                                        // using the property name from DataPropertyName.
                                        Utility.SharedReflection.SetProperty(referenceObject, col.DataPropertyName, _easySearchParams.ResultSelectValue);

                                        // Commits the new item to the list and ends the grid edit,
                                        // then asks the grid to fill default values for that row
                                        // index. The new item therefore gets the same defaults a
                                        // typed new row would.
                                        bs.EndEdit();
                                        DGV.EndEdit();
                                        DGV.OnDefaultValuesNeededForce(RefreshCellAdr.Y);

                                        // Moves the current cell back to the captured column and
                                        // row so the user stays on the cell that was searched.
                                        DGV.CurrentCell = DGV[RefreshCellAdr.X, RefreshCellAdr.Y];
                                    }
                                    finally
                                    {
                                        // Restores user row adding. This is set to true rather
                                        // than to a saved value, which is correct here only
                                        // because this branch runs only when it was already true.
                                        DGV.AllowUserToAddRows = true;
                                    }
                                }
                                else
                                {
                                    //  既存行に検索結果を入力
                                    var referenceObject = bs.Current;
                                    // For an existing row, the result is written to the
                                    // BindingSource's current item and then committed.
                                    Utility.SharedReflection.SetProperty(referenceObject, col.DataPropertyName, _easySearchParams.ResultSelectValue);
                                    bs.EndEdit();
                                    DGV.EndEdit();
                                }

                                //  DataGridViewを再描画するために編集モード開始
                                frm.SuspendEnterErrorToolTip = false;
                                frm.ErrorPopupHide();

                                //  現在のセルのエラー放り込み
                                DGV.ErrorClearCell(DGV.CurrentCell);
                                // Clears and then re-checks the current cell. A failed check
                                // raises the grid's user edit-error event with that cell, so the
                                // searched value goes through the same validation as typed input.
                                if (DGV.ErrorCheckCell(DGV.CurrentCellAddress.X, DGV.CurrentCellAddress.Y) == false)
                                {
                                    //  エラー発生時はセルエラー発生ユーザーイベントの呼び出し
                                    var evt = new CellUserEditErrorEventArgs(DGV.CurrentCell);
                                    DGV.OnCellUserEditError(evt);
                                }

                                // The searched event carries the same params object, so handlers
                                // can read ResultSelectValue and the other search results.
                                var AfterEvent = new ColumnControlSearchedEventArgs(this, _easySearchParams);
                                DGV.OnColumnControlSearched(AfterEvent);

                                // Re-entering edit mode with the text selected makes the grid
                                // redraw the cell with its new value.
                                DGV.BeginEdit(true);
                            }

                            break;
                        }


                    // Here the search itself is left to handlers of the grid's user search event.
                    // A handler supplies SearchValue, or sets Cancel to skip writing anything.
                    case ControlSearchModeList.UserSearch:

                        //  プロジェクト独自の検索処理

                        //  ポップアップを閉じる
                        frm.ErrorPopupHide();

                        //  検索イベントを呼び出す
                        var efv = new ColumnUserControlSearchEventArgs(this);
                        // Unlike EasySearch, there is no searching event beforehand and no
                        // searched event afterward on this path; only this one event is raised.
                        DGV.OnColumnUserControlSearch(efv);

                        //  入力キャンセル以外は検索
                        if (efv.Cancel == false)
                        {
                            // Captured before the list changes, for the same reason as in the
                            // EasySearch branch: the current cell moves during RemoveAt and
                            // AddNew.
                            var RefreshCellAdr = DGV.CurrentCellAddress; // 画面再描画範囲のためのカレントセル情報　下記処理で変わるのであらかじめ取っておく
                            var col = DGV.Columns[RefreshCellAdr.X];

                            if (DGV.DataSource is BindingSource == false)
                            {
                                throw new BaseException("プロジェクト独自の検索ではDataGridView.DataSourceにBindingSourceを設定する必要があります", false);
                            }
                            //  データソースを取得しデータソースのCurrentRowに値を設定
                            var bs = (BindingSource)DGV.DataSource;

                            // Same new-row handling as in EasySearch, but the value written is
                            // efv.SearchValue from the event handler.
                            if (DGV.CurrentRow.IsNewRow && DGV.AllowUserToAddRows == true)
                            {
                                //  最終行に入力中の場合の処理
                                //  AllowUserToAddRows は一時的に入力できなくする必要があるためリリースモードでも止められない気がします(AddNew実行後に最終行を削除するとマズイ気がする)
                                try
                                {
                                    DGV.AllowUserToAddRows = false;

                                    //  tryを入れるのは何かあった場合に変更状態のままにすると怖いので、必ずTrue戻すようにするため
                                    frm.SuspendEnterErrorToolTip = true;

                                    //  入力中行を削除する
                                    bs.RemoveAt(bs.Count - 1);

                                    //  リストに新しいレコードを追加
                                    var referenceObject = bs.AddNew();
                                    // Writes the handler's SearchValue by reflection into the
                                    // property named by the current column's DataPropertyName.
                                    Utility.SharedReflection.SetProperty(referenceObject, col.DataPropertyName, efv.SearchValue);

                                    bs.EndEdit();
                                    DGV.EndEdit();
                                    DGV.OnDefaultValuesNeededForce(RefreshCellAdr.Y);

                                    DGV.CurrentCell = DGV[RefreshCellAdr.X, RefreshCellAdr.Y];
                                }
                                finally
                                {
                                    DGV.AllowUserToAddRows = true;
                                }
                            }
                            else
                            {
                                //  既存行に検索結果を入力
                                var referenceObject = bs.Current;
                                // For an existing row, the current item of the BindingSource
                                // receives the value and is committed.
                                Utility.SharedReflection.SetProperty(referenceObject, col.DataPropertyName, efv.SearchValue);
                                bs.EndEdit();
                                DGV.EndEdit();
                            }

                            //  DataGridViewを再描画するために編集モード開始
                            frm.SuspendEnterErrorToolTip = false;
                            frm.ErrorPopupHide();

                            //  現在のセルのエラー放り込み
                            DGV.ErrorClearCell(DGV.CurrentCell);
                            if (DGV.ErrorCheckCell(DGV.CurrentCellAddress.X, DGV.CurrentCellAddress.Y) == false)
                            {
                                //  エラー発生時はセルエラー発生ユーザーイベントの呼び出し
                                var evt = new CellUserEditErrorEventArgs(DGV.CurrentCell);
                                DGV.OnCellUserEditError(evt);
                            }
                            // Same redraw step as in EasySearch; runs only when the handler did
                            // not cancel.
                            DGV.BeginEdit(true);
                        }
                        break;

                    // The exception message includes the mode name, so a column left at None
                    // reports which mode was used.
                    default:
                        throw new BaseException("DataGridViewComboBoxColumnExBase.ControlSearchModeには[ " + _controlSearchMode.ToString() + "] は使用できません。", false);
                }
            }
            finally
            {
                // Runs on success, cancel and exception alike, so both flags are always released
                // and the cursor goes back to default.
                DGV.CellEnterForceNoEdit = false;
                frm.SuspendEnterErrorToolTip = false;
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// コピー時にデザイナからセットされたデータをコピーするようオーバーライド
        /// </summary>
        /// <returns>各セットのデータがセットされたこのインスタンスの複製</returns>
        public override object Clone()
        {
            // The cast relies on base.Clone creating an instance of this runtime type. The base
            // copy does not know about the properties added here, so each one is assigned
            // explicitly below.
            var column = (DataGridViewComboBoxColumnExBase)base.Clone();
            column.CellTabStop = CellTabStop;
            column.LinkTextColumnName = LinkTextColumnName;
            column.IsAutoLink = IsAutoLink;
            column.IsJudgeDeleteEmptyRows = IsJudgeDeleteEmptyRows;
            column.IsJudgeDeleteEmptyValue = IsJudgeDeleteEmptyValue;
            column.IsMustSelect = IsMustSelect;
            column.IsMultiColumn = IsMultiColumn;
            // The clone gets the same setting objects assigned, not new ones built from their
            // values.
            column.MultiColumnSetting1 = MultiColumnSetting1;
            column.MultiColumnSetting2 = MultiColumnSetting2;
            column.MultiColumnSetting3 = MultiColumnSetting3;
            column.MultiColumnSetting4 = MultiColumnSetting4;
            column.DropDownStyle = DropDownStyle;
            column.ShowSearchIcon = ShowSearchIcon;
            column.ControlSearchMode = ControlSearchMode;

            // EasySearchParams has no public setter, so the protected write-only property is used
            // to give the clone this column's params object.
            column.SetEasySearchParams = EasySearchParams;

            // Without these assignments, a copied column would keep only the field initializer
            // defaults for every extended setting.
            return column;
        }
    }
}
