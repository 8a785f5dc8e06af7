/*
 * Exposes the extended grid's designer-facing settings, its custom events, its error-state queries
 * and its typed cell-value readers. The event accessors and nearly every property read or write a
 * backing field and do nothing else. IsSetBlankDataSourceNullValue is the one setter with a side
 * effect: it also writes DefaultCellStyle. Error state lives in three stores: a dictionary keyed
 * by cell, a dictionary keyed by row, and one grid-level InputErrorInfo. The IsError queries
 * combine these stores in different ways, so they can disagree for the same grid. The get_Item
 * readers fetch a cell's Value, return a caller default when it is null, and otherwise convert it
 * with VB Conversions.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Design;
using Microsoft.VisualBasic.CompilerServices;
using Norroto.ElriZa.Core.EnumType;
using Norroto.ElriZa.Core.Intfs;
using Norroto.ElriZa.Core.Errors;
using Microsoft.VisualBasic;
using System.Runtime.CompilerServices;

namespace Norroto.ElriZa.Core.Forms
{
    public partial class DataGridViewExBase : System.Windows.Forms.DataGridView, IControlClear, IUserModified
    {

        // ***********************************************************
        // イベントの定義
        // ***********************************************************
        public event ColumnUserControlSearchEventHandler ColumnUserControlSearch { add { ColumnUserControlSearchEvent += value; } remove { ColumnUserControlSearchEvent -= value; } }
        /// <summary>
        /// An event with explicit add/remove accessors cannot be raised by its own name, so this
        /// one and its neighbours must be raised through their backing delegate fields such as
        /// ColumnSemiAutoSearchEvent.
        /// </summary>
        public event ColumnSemiAutoSearchEventHandler ColumnSemiAutoSearch { add { ColumnSemiAutoSearchEvent += value; } remove { ColumnSemiAutoSearchEvent -= value; } }
        /// <summary>
        /// Delegate combine and remove: adding the same handler twice makes it run twice, and
        /// removing a handler that was never added leaves the field unchanged.
        /// </summary>
        public event UserPreDeletingRowEventHandler UserPreDeletingRow { add { UserPreDeletingRowEvent += value; } remove { UserPreDeletingRowEvent -= value; } }
        public event UserFormatCellBeginEditEventHandler UserFormatCellBeginEdit { add { UserFormatCellBeginEditEvent += value; } remove { UserFormatCellBeginEditEvent -= value; } }
        public event UserFormatCellEndEditEventHandler UserFormatCellEndEdit { add { UserFormatCellEndEditEvent += value; } remove { UserFormatCellEndEditEvent -= value; } }


        // ***********************************************************
        // Enter終端挙動
        // ***********************************************************
        /// <summary>
        /// セルの移動モードを設定します。
        /// </summary>
        [BrowsableAttribute(true), DefaultValue(typeof(CellMoveModeType), "EnterRight"), DescriptionAttribute("セルの移動モードを設定します。")
            , Category("Extend - 動作")]
        public virtual CellMoveModeType CellMove
        {
            // The DefaultValue attribute (EnterRight) only tells the designer when to skip
            // serializing and what Reset restores; it does not initialize _cellMoveMode.
            get
            {
                return _cellMoveMode;
            }
            set
            {
                // No validation: any CellMoveModeType value is stored as given, including an
                // undefined number cast to the enum.
                _cellMoveMode = value;
            }
        }

        /// <summary>
        /// 新規行で何も入力されずEnterキーが押された場合に次のコントロールに移動する場合はTrueを設定します
        /// </summary>
        [BrowsableAttribute(true), DefaultValue(true), DescriptionAttribute("新規行で何も入力されずEnterキーが押された場合に次のコントロールに移動する場合はTrueを設定します")
            , Category("Extend - 動作")]
        public virtual bool IsNewRowNextControl
        {
            get
            {
                return _isNewRowNextControl;
            }
            set
            {
                // The setter only records the flag; nothing in this accessor reacts to the change.
                _isNewRowNextControl = value;
            }
        }

        /// <summary>
        /// 編集可能なテキスト／コンボでEnterキーが押されたら編集状態にします
        /// </summary>
        [BrowsableAttribute(true), DefaultValue(true), DescriptionAttribute("編集可能なテキスト／コンボでEnterキーが押されたら編集状態にします")
            , Category("Extend - 動作")]
        public virtual bool IsBeginEditKeyPressEnter
        {
            get
            {
                return _isBeginEditKeyPressEnter;
            }
            set
            {
                // Stored as is, with no check against EditMode or other settings.
                _isBeginEditKeyPressEnter = value;
            }
        }

        /// <summary>
        /// 編集可能なセルにフォーカスが設定された場合に編集状態にします
        /// </summary>
        [BrowsableAttribute(true), DefaultValue(true), DescriptionAttribute("編集可能なセルにフォーカスが設定された場合に編集状態にします")
            , Category("Extend - 動作")]
        public virtual bool IsBeginEditOnEnter
        {
            get
            {
                return _isBeginEditOnEnter;
            }
            set
            {
                // Like the other behaviour flags, changing this at run time takes effect only
                // where the flag is next read, not immediately.
                _isBeginEditOnEnter = value;
            }
        }

        /// <summary>
        /// 最大入力可能行数を設定します。０を指定した場合には入力制限なしとなります
        /// </summary>
        [BrowsableAttribute(true), DefaultValue(0), DescriptionAttribute("最大入力可能行数を設定します。０を指定した場合には入力制限なしとなります")
            , Category("Extend - 動作")]
        public virtual int MaxEditRows
        {
            get
            {
                return _maxEditRows;
            }
            set
            {
                // No range check: negative values are kept as given, and zero is kept too.
                _maxEditRows = value;
            }
        }

        /// <summary>
        /// 空行の自動削除モードを設定します
        /// </summary>
        [BrowsableAttribute(true), DefaultValue(typeof(DeleteEmptyRowsType), "None"), DescriptionAttribute("空行の自動削除モードを設定します")
            , Category("Extend - 動作")]
        public virtual DeleteEmptyRowsType DeleteEmptyRows
        {
            get
            {
                return _deleteEmptyRows;
            }
            set
            {
                // Stored without validation, as with the other enum-typed settings here.
                _deleteEmptyRows = value;
            }
        }

        /// <summary>
        /// コンボボックスが設定されたセルの[ Cell.Value Is Nothing ]の場合は、コンボの選択を未選択(SelectIndex=-1)するリセットする場合はTrueを設定してください
        /// </summary>
        [BrowsableAttribute(true), DefaultValue(true), DescriptionAttribute("コンボボックスが設定されたセルの[ Cell.Value Is Nothing ]の場合は、コンボの選択を未選択(SelectIndex=-1)するリセットする場合はTrueを設定してください")
            , Category("Extend - 動作")]
        public virtual bool IsResetComboSelectIndex
        {
            get
            {
                return _isResetComboSelectIndex;
            }
            set
            {
                // Plain store; the combo reset the summary describes is not done in this setter.
                _isResetComboSelectIndex = value;
            }
        }

        /// <summary>
        /// TABキーの制御を自動で行うかを設定します。自動で行う場合はTrueを指定します。Trueにするとセルが編集時／未編集時に関わらずEnterキーと同じセル移動を行います。ただし、StandardTab=Trueの場合は標準の動作に従い何もしません。
        /// </summary>
        [BrowsableAttribute(true), DefaultValue(true), DescriptionAttribute("TABキーの制御を自動で行うかを設定します。自動で行う場合はTrueを指定します。Trueにするとセルが編集時／未編集時に関わらずEnterキーと同じセル移動を行います。ただし、StandardTab=Trueの場合は標準の動作に従い何もしません。")
            , Category("Extend - 動作")]
        public virtual bool IsAutomaticTabKey
        {
            get
            {
                return _isAutomaticTabKey;
            }
            set
            {
                // Plain store, so the flag and the base StandardTab property can be set
                // independently.
                _isAutomaticTabKey = value;
            }
        }

        /// <summary>
        /// 初期化時に[ DefaultCellStyle.DataSourceNullValue ]をブランク(")で設定する場合はTrue設定します。グリッドを未入力にするとデフォルトでは値がNothingになるので回避方法として指定ができます。ただし、初回のバインドでバインド先がNothingでバインドされるとブランクにはなりません。
        /// </summary>
        [BrowsableAttribute(true), DefaultValue(false), DescriptionAttribute("初期化時に[ DefaultCellStyle.DataSourceNullValue ]をブランク(\")で設定する場合はTrue設定します。グリッドを未入力にするとデフォルトでは値がNothingになるので回避方法として指定ができます。ただし、初回のバインドでバインド先がNothingでバインドされるとブランクにはなりません。")
            , Category("Extend - 動作")]
        public virtual bool IsSetBlankDataSourceNullValue
        {
            get
            {
                return _isSetBlankDataSourceNullValue;
            }
            set
            {
                // Only at run time, and only when the flag turns on, does DataSourceNullValue
                // become an empty string, so a cleared cell pushes "" rather than null into the
                // bound source. Setting the flag back to false does not restore the previous
                // DataSourceNullValue; the blank stays in DefaultCellStyle. The style is written
                // before the field, so the getter reflects the new flag only after the style is
                // updated.
                if (!this.DesignMode && value == true)
                    this.DefaultCellStyle.DataSourceNullValue = "";
                _isSetBlankDataSourceNullValue = value;
            }
        }

        /// <summary>
        /// This property has no Description or Category attribute, so the property grid lists it
        /// under Misc with no help text.
        /// </summary>
        [BrowsableAttribute(true), DefaultValue(false)]
        public virtual bool CellEnterForceNoEdit
        {
            get
            {
                return _cellEnterForceNoEdit;
            }
            set
            {
                _cellEnterForceNoEdit = value;
            }
        }

        /// <summary>
        /// コントロールクリア処理を実行中はTrueに遷移します(Enterキーが押下されているかどうかの判定に使用してください)
        /// </summary>
        [BrowsableAttribute(false), Category("Extend - 動作")]
        public virtual bool IsNowControlClear
        {
            // Get-only, so only the class itself can change _isNowControlClear.
            get
            {
                return _isNowControlClear;
            }
        }


        // ***********************************************************
        // 行削除挙動
        // ***********************************************************
        /// <summary>
        /// RowRemoveCurrent・RowRemoveAtメソッド or ユーザーの行削除前に削除メッセージを表示する場合はTrueを設定します
        /// </summary>
        [BrowsableAttribute(true), DefaultValue(true), DescriptionAttribute("RowRemoveCurrent・RowRemoveAtメソッド or ユーザーの行削除前に削除メッセージを表示する場合はTrueを設定します")
            , Category("Extend - 動作")]
        public virtual bool IsRowDeleteMsg
        {
            get
            {
                return _isRowDeleteMsg;
            }
            set
            {
                // Plain store of the confirmation-message flag.
                _isRowDeleteMsg = value;
            }
        }

        /// <summary>
        /// 行削除で確認メッセージが表示される場合にデフォルトボタンをYesにする場合はTrueを設定します
        /// </summary>
        [BrowsableAttribute(true), DefaultValue(true), DescriptionAttribute("行削除で確認メッセージが表示される場合にデフォルトボタンをYesにする場合はTrueを設定します")
            , Category("Extend - 動作")]
        public virtual bool IsRowDeleteMsgBtnYes
        {
            get
            {
                return _isRowDeleteMsgBtnYes;
            }
            set
            {
                // Plain store; it has meaning only when the message itself is enabled.
                _isRowDeleteMsgBtnYes = value;
            }
        }


        /// <summary>
        /// セルにフォーカスが移動した際にコンボボックスをドロップダウンさせる場合はTrueを設定します
        /// </summary>
        [BrowsableAttribute(true), DefaultValue(true), DescriptionAttribute("セルにフォーカスが移動した際にコンボボックスをドロップダウンさせる場合はTrueを設定します")]
        [Category("Extend - 動作")]
        public virtual bool IsEnterComboDropDown
        {
            get
            {
                return _isEnterComboDropDown;
            }
            set
            {
                _isEnterComboDropDown = value;
            }
        }

        /// <summary>
        /// Enterキー押下に加え、CellEndEditのタイミングでもエラーチェックを実行する場合はTrueを設定します
        /// </summary>
        [BrowsableAttribute(true), DefaultValue(true), DescriptionAttribute("Enterキー押下に加え、CellEndEditのタイミングでもエラーチェックを実行する場合はTrueを設定します")]
        [Category("Extend - 動作")]
        public virtual bool IsDoCheckCellEndEdit
        {
            get
            {
                return _isDoCheckCellEndEdit;
            }
            set
            {
                // Plain store; the setter does not run or cancel any check.
                _isDoCheckCellEndEdit = value;
            }
        }

        /// <summary>
        /// カラムヘッダがクリックされた場合にセルの編集状態を解除する場合はTrueを設定します
        /// </summary>
        [BrowsableAttribute(true), DefaultValue(true), DescriptionAttribute("カラムヘッダがクリックされた場合にセルの編集状態を解除する場合はTrueを設定します")
            , Category("Extend - 動作")]
        public virtual bool IsColumnHeaderMsClickEndEdit
        {
            get
            {
                return _isColumnHeaderMsClickEndEdit;
            }
            set
            {
                _isColumnHeaderMsClickEndEdit = value;
            }
        }


        // ***********************************************************
        // ＩＦ：IControlClear - コントロールクリア仕様
        // ***********************************************************
        /// <summary>
        /// 自動でクリア処理を行う場合はTrueを設定します。ただし、エラーアイコンなどは設定に関係なくクリアします
        /// </summary>
        [BrowsableAttribute(true), DefaultValue(true), DescriptionAttribute("自動でクリア処理を行う場合はTrueを設定します。ただし、エラーアイコンなどは設定に関係なくクリアします")
            , Category("Extend - 初期化")]
        public virtual bool IsControlClear
        {
            get
            {
                return _isControlClear;
            }
            set
            {
                // Plain store. Per the summary, error icons are cleared regardless of this flag,
                // so it does not gate every clearing step.
                _isControlClear = value;
            }
        }


        // ***********************************************************
        // エラー項目参照インデクサ
        // ***********************************************************
        /// <summary>
        /// グリッド全体(セル・行・グリッド)のエラー状況を参照します
        /// </summary>
        [BrowsableAttribute(false)]
        public virtual bool IsErrorAll
        {
            get
            {
                // This counts dictionary entries, not errors, and the non-short-circuit &
                // evaluates all three terms. So a cell entry whose ErrorCount is 0 still makes
                // this true, while the cell indexer reports no error for that cell. _gridErrorInfo
                // must be non-null, or the third term throws NullReferenceException.
                if (_cellErrorInfoList.Count == 0 & _rowErrorInfoList.Count == 0 & _gridErrorInfo.ErrorCount == 0)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }

        /// <summary>
        /// 指定のセルがエラーを保持しているかどうか参照します
        /// </summary>
        [BrowsableAttribute(false), IndexerName("IsErrorCell")]
        public virtual bool this[DataGridViewCell cell]
        {
            // IndexerName makes other .NET languages see this indexer as the property IsErrorCell.
            // Inside the class, this[cell] resolves to it, while this[col, row] is the base grid's
            // cell indexer.
            get
            {
                // Three cases mean "no error": the cell has no key, its entry is null, or its
                // entry has ErrorCount 0. Only a non-null entry with a nonzero count returns true.
                // A null cell argument makes ContainsKey throw ArgumentNullException.
                if (_cellErrorInfoList.ContainsKey(cell) == false)
                {
                    return false;
                }
                else
                {
                    if (_cellErrorInfoList[cell] == null)
                    {
                        return false;
                    }
                    else
                    {
                        if (_cellErrorInfoList[cell].ErrorCount == 0)
                        {
                            return false;
                        }
                        else
                        {
                            return true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 指定の行がエラーを保持しているかどうか参照します。
        /// （この指定の行の該当列の中にエラーが１件でもあればこのプロパティはTrue)
        /// </summary>
        public virtual bool get_IsErrorRow(DataGridViewRow row)
        {
            // Scans every column of the row. For example, with ColumnCount 3, loopTo is 2 and
            // columns 0 to 2 are checked. With no columns, loopTo is -1 and the scan is skipped.
            int index;
            var loopTo = ColumnCount - 1;
            for (index = 0; index <= loopTo; index++)
            {
                // this[index, row.Index] is the base indexer taking column then row. Its cell is
                // passed to the error indexer above, and the first erroring cell returns true
                // before any row-level entry is read.
                if (this[this[index, row.Index]] == true)
                {
                    return true;
                }
            }
            // With no cell errors, the result falls back to the row-level entry, using the same
            // three-case rule as the cell indexer.
            if (_rowErrorInfoList.ContainsKey(row) == false)
            {
                return false;
            }
            else
            {
                if (_rowErrorInfoList[row] == null)
                {
                    return false;
                }
                else
                {
                    if (_rowErrorInfoList[row].ErrorCount == 0)
                    {
                        return false;
                    }
                    else
                    {
                        return true;
                    }
                }
            }
        }

        /// <summary>
        /// 指定の行がエラーを保持しているかどうか参照します。行がエラーの場合のみTrueを参照します
        /// </summary>
        public virtual bool get_IsErrorRowOnly(DataGridViewRow row)
        {
            // Same row-level test as the second half of get_IsErrorRow, but without the cell scan,
            // so cell errors alone leave this false.
            if (_rowErrorInfoList.ContainsKey(row) == false)
            {
                return false;
            }
            else
            {
                if (_rowErrorInfoList[row] == null)
                {
                    return false;
                }
                else
                {
                    if (_rowErrorInfoList[row].ErrorCount == 0)
                    {
                        return false;
                    }
                    else
                    {
                        return true;
                    }
                }
            }
        }

        /// <summary>
        /// グリッドがセル／行の何れかのエラーを保持しているかどうか参照します。
        /// （セル／行の何れかでエラーがあるとTrue)
        /// </summary>
        [BrowsableAttribute(false)]
        public virtual bool IsErrorGrid
        {
            get
            {
                int ix;
                DataGridViewRow row;
                // Every row is visited by index. Reading Rows[ix] unshares each row, so on a large
                // grid the scan costs memory as well as time.
                var loopTo = Rows.Count - 1;
                for (ix = 0; ix <= loopTo; ix++)
                {
                    row = Rows[ix];
                    // The new-row placeholder is skipped, so errors stored for it do not count
                    // here, though they still count in IsErrorAll. Per row, get_IsErrorRow checks
                    // cell errors and then row errors.
                    if (!row.IsNewRow && get_IsErrorRow(row))
                    {
                        return true;
                    }
                }
                // A grid-level error alone also makes this true, so this is true whenever
                // IsErrorGridOnly is, even though the summary names only cell and row errors.
                if (_gridErrorInfo.ErrorCount == 0)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }

        /// <summary>
        /// グリッド自体がエラーを保持している場合のみTrueを参照します。セル／行がエラーの場合はFalse
        /// </summary>
        [BrowsableAttribute(false)]
        public virtual bool IsErrorGridOnly
        {
            get
            {
                // Reads only the grid-level count; the cell and row dictionaries are not
                // consulted.
                if (_gridErrorInfo.ErrorCount == 0)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }




        // ***********************************************************
        // エラー関連項目設定
        // ***********************************************************
        /// <summary>
        /// 自動エラーチェックの実行モードを設定してください。自動エラーチェックを行う場合は、EditModeをEditOnEnter以外を指定してください。また、自動エラーチェックを実行しないことも可能です
        /// </summary>
        [BrowsableAttribute(true), DefaultValue(typeof(ControlErrorCheckMode), "AllCheck"), DescriptionAttribute("自動エラーチェックの実行モードを設定してください。自動エラーチェックを行う場合は、EditModeをEditOnEnter以外を指定してください。また、自動エラーチェックを実行しないことも可能です")]
        [Category("Extend - エラーチェック")]
        public virtual ControlErrorCheckMode RunErrorCheck
        {
            get
            {
                return _runErrorCheck;
            }
            set
            {
                // Plain store; the DefaultValue (AllCheck) only controls designer serialization
                // and Reset.
                _runErrorCheck = value;
            }
        }


        /// <summary>
        /// コントロール独自でエラープロバイダの表示方法を指定する場合に設定する内容です。
        /// </summary>
        [BrowsableAttribute(true), DescriptionAttribute("コントロール独自でエラープロバイダの表示方法を指定する場合に設定する内容です。"), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Category("Extend - エラーチェック")]
        public virtual InputErrorProviderSetting ErrorProviderSetting
        {
            // Get-only with DesignerSerializationVisibility.Content, so the designer writes the
            // settings object's own properties instead of assigning a new instance. The backing
            // field must therefore already hold an object.
            get
            {
                return _errorProviderSetting;
            }
        }


        /// <summary>
        /// [ Visible=False ]の場合に自動エラーチェックを実行する場合はTrueを設定してください
        /// </summary>
        [BrowsableAttribute(true), DefaultValue(false), DescriptionAttribute("[ Visible=False ]の場合に自動エラーチェックを実行する場合はTrueを設定してください")]
        [Category("Extend - エラーチェック")]
        public virtual bool IsErrorCheckForHide
        {
            get
            {
                return _isErrorCheckForHide;
            }
            set
            {
                // Plain store, like the ForDisabled, ForReadOnly and ForCellEdit flags below.
                _isErrorCheckForHide = value;
            }
        }

        /// <summary>
        /// [ Enabled=False ]の場合に自動エラーチェックを実行する場合はTrueを設定してください
        /// </summary>
        [BrowsableAttribute(true), DefaultValue(false), DescriptionAttribute("[ Enabled=False ]の場合に自動エラーチェックを実行する場合はTrueを設定してください")]
        [Category("Extend - エラーチェック")]
        public virtual bool IsErrorCheckForDisabled
        {
            get
            {
                return _isErrorCheckForDisabled;
            }
            set
            {
                _isErrorCheckForDisabled = value;
            }
        }

        /// <summary>
        /// [ ReadOnly=True ]の場合に自動エラーチェックを実行する場合はTrueを設定してください
        /// </summary>
        [BrowsableAttribute(true), DefaultValue(false), DescriptionAttribute("[ ReadOnly=True ]の場合に自動エラーチェックを実行する場合はTrueを設定してください")]
        [Category("Extend - エラーチェック")]
        public virtual bool IsErrorCheckForReadOnly
        {
            get
            {
                return _isErrorCheckForReadOnly;
            }
            set
            {
                _isErrorCheckForReadOnly = value;
            }
        }

        /// <summary>
        /// 編集できないセルに自動エラーチェックを実行する場合はTrueを設定してください
        /// </summary>
        [BrowsableAttribute(true), DefaultValue(false), DescriptionAttribute("編集できないセルに自動エラーチェックを実行する場合はTrueを設定してください")]
        [Category("Extend - エラーチェック")]
        public virtual bool IsErrorCheckForCellEdit
        {
            get
            {
                return _isErrorCheckForCellEdit;
            }
            set
            {
                _isErrorCheckForCellEdit = value;
            }
        }

        // ***********************************************************
        // エラー項目参照プロパティ
        // ***********************************************************
        /// <summary>
        /// セル単位のエラー情報一覧のコレクションを参照します
        /// </summary>
        [BrowsableAttribute(false)]
        public virtual Dictionary<DataGridViewCell, InputErrorInfo> CellErrorInfoList
        {
            get
            {
                // Returns the live dictionary itself. Adding, removing or changing entries through
                // it directly changes what IsErrorAll, the cell indexer and get_IsErrorRow report.
                return _cellErrorInfoList;
            }
        }

        /// <summary>
        /// 行単位のエラー情報一覧のコレクションを参照します
        /// </summary>
        [BrowsableAttribute(false)]
        public virtual Dictionary<DataGridViewRow, InputErrorInfo> RowErrorInfoList
        {
            get
            {
                // The live row dictionary, shared with get_IsErrorRow, get_IsErrorRowOnly and
                // IsErrorAll.
                return _rowErrorInfoList;
            }
        }

        /// <summary>
        /// グリッド自体のエラー情報を参照します
        /// </summary>
        [BrowsableAttribute(false)]
        public virtual InputErrorInfo GridErrorInfo
        {
            get
            {
                // The same instance whose ErrorCount IsErrorAll, IsErrorGrid and IsErrorGridOnly
                // read.
                return _gridErrorInfo;
            }
        }


        // ***********************************************************
        // エラーチェック用　項目プロパティ
        // ***********************************************************
        /// <summary>
        /// 最低１行以上の入力がないとエラーとする場合はTrueに設定してください
        /// </summary>
        [BrowsableAttribute(true), DefaultValue(false), DescriptionAttribute("最低１行以上の入力がないとエラーとする場合はTrueに設定してください")]
        [Category("Extend - エラーチェック")]
        public virtual bool IsMustLineInput
        {
            get
            {
                return _isMustLineInput;
            }
            set
            {
                // Plain store of the at-least-one-row flag.
                _isMustLineInput = value;
            }
        }

        /// <summary>
        /// 特定のグループで重複した入力をエラーとする場合はそのグループ文字を設定します。
        /// 複数の列をグループとする場合は、カンマをセパレータとし、パイプ文字で複数グループを指定できます。
        /// ex.ItemCode,ItemName|ItemSub1
        /// </summary>
        [BrowsableAttribute(true), DefaultValue(""), DescriptionAttribute("特定のグループで重複した入力をエラーとする場合はそのグループ文字を設定します。複数の列をグループとする場合は、カンマをセパレータとし、パイプ文字で複数グループを指定できます。ex.ItemCode,ItemName|ItemSub1")]
        [Category("Extend - エラーチェック")]
        public virtual string IsDupeInput
        {
            get
            {
                return _isDupeInput;
            }
            set
            {
                // Stored as given with no parsing or trimming. A null value is not turned into the
                // "" default.
                _isDupeInput = value;
            }
        }

        /// <summary>
        /// 特定のグループでの重複エラーの判定で空白(Nothing)もエラーとする場合はTrueを設定します。
        /// </summary>
        [BrowsableAttribute(true), DefaultValue(false), DescriptionAttribute("特定のグループでの重複エラーの判定で空白(Nothing)もエラーとする場合はTrueを設定します。")]
        [Category("Extend - エラーチェック")]
        public virtual bool IsDupeInputNullError
        {
            get
            {
                return _isDupeInputNullError;
            }
            set
            {
                // Plain store; it changes nothing until the duplicate check reads it.
                _isDupeInputNullError = value;
            }
        }


        // ***********************************************************
        // 追加描画
        // ***********************************************************
        /// <summary>
        /// 左固定列に行番号を表示する／しないを設定します。また、描画する場合はどのように描画するかを設定します。
        /// </summary>
        [BrowsableAttribute(true), DefaultValue(typeof(DrawHeaderSeqList), "None"), DescriptionAttribute("左固定列に行番号を表示する／しないを設定します。また、描画する場合はどのように描画するかを設定します。")]
        [Category("Extend - 表示")]
        public virtual DrawHeaderSeqList DrawHeaderSeq
        {
            get
            {
                return _drawHeaderSeq;
            }
            set
            {
                // Plain store; assigning it does not invalidate or repaint the grid.
                _drawHeaderSeq = value;
            }
        }

        /// <summary>
        /// 左固定列に行番号を表示する場合の書式設定を行います。内部でString.Formatを使用して{0}に列番号を代入するため、指定文字には必ず{0}を含めてください。
        /// </summary>
        [BrowsableAttribute(true), DefaultValue("( {0} )"), DescriptionAttribute("左固定列に行番号を表示する場合の書式設定を行います。内部でString.Formatを使用して{0}に列番号を代入するため、指定文字には必ず{0}を含めてください。")]
        [Category("Extend - 表示")]
        public virtual string DrawHeaderSeqFormatString
        {
            get
            {
                return _drawHeaderSeqFormatString;
            }
            set
            {
                // Stored without validation, so a pattern without {0}, or with unbalanced braces,
                // is accepted here.
                _drawHeaderSeqFormatString = value;
            }
        }

        /// <summary>
        /// エラー表示などで使用される項目の論理名を設定します
        /// </summary>
        [BrowsableAttribute(true), DefaultValue(""), DescriptionAttribute("エラー表示などで使用される項目の論理名を設定します")]
        [Category("Extend - 表示")]
        public virtual string ViewItemName
        {
            get
            {
                return _viewItemName;
            }
            set
            {
                // Plain store of the display name.
                _viewItemName = value;
            }
        }

        /// <summary>
        /// 必須入力に指定された列ヘッダ背景を指定色で描画するか設定します
        /// </summary>
        [BrowsableAttribute(true), DefaultValue(true), DescriptionAttribute("必須入力に指定された列ヘッダ背景を指定色で描画するか設定します")]
        [Category("Extend - 表示")]
        public virtual bool DrawMustInputHeader
        {
            get
            {
                return _drawMustInputHeader;
            }
            set
            {
                // Plain store; the header is not repainted by this setter.
                _drawMustInputHeader = value;
            }
        }

        /// <summary>
        /// 必須入力に指定された列ヘッダ背景色を設定します。
        /// </summary>
        [BrowsableAttribute(true), DefaultValue(typeof(Color), "DodgerBlue"), DescriptionAttribute("必須入力に指定された列ヘッダ背景色を設定します。")]
        [Category("Extend - 表示")]
        public virtual Color DrawMustInputHeaderColor
        {
            // The DefaultValue converts the string "DodgerBlue" to a Color through the Color type
            // converter, for designer comparison and Reset.
            get
            {
                return _drawMustInputHeaderColor;
            }
            set
            {
                _drawMustInputHeaderColor = value;
            }
        }

        /// <summary>
        /// フォーカス枠を描画するか設定します
        /// </summary>
        [BrowsableAttribute(true), DefaultValue(true), DescriptionAttribute("フォーカス枠を描画するか設定します")]
        [Category("Extend - 表示")]
        public virtual bool DrawFocusLine
        {
            get
            {
                return _drawFocusLine;
            }
            set
            {
                // Plain store, with no repaint triggered here.
                _drawFocusLine = value;
            }
        }



        // ***********************************************************
        // プロパティ
        // ***********************************************************
        /// <summary>
        /// 指定のセルの値
        /// </summary>
        public virtual string get_ItemStr(int columnIndex, int rowIndex)
        {
            // Only a null reference takes the "" branch. Any other value, including DBNull.Value
            // from a bound source, goes to Conversions.ToString. An out-of-range column or row
            // index throws from the base indexer.
            if (this[columnIndex, rowIndex].Value == null)
            {
                return "";
            }
            else
            {
                return Conversions.ToString(this[columnIndex, rowIndex].Value);
            }
        }

        /// <summary>
        /// 指定のセルの値
        /// </summary>
        public virtual string get_ItemStr(string columnName, int rowIndex)
        {
            // Same as the index overload, but the column is looked up by name through the base
            // indexer.
            if (this[columnName, rowIndex].Value == null)
            {
                return "";
            }
            else
            {
                return Conversions.ToString(this[columnName, rowIndex].Value);
            }
        }

        /// <summary>
        /// 指定のセルの値
        /// </summary>
        public virtual int get_ItemInt(int columnIndex, int rowIndex, int defValue)
        {
            // defValue is used only for a null Value. Non-null values go through VB integer
            // conversion, which rounds halves to even (2.5 gives 2, 3.5 gives 4). It throws
            // OverflowException beyond Int32 and InvalidCastException for text that is not
            // numeric, such as "".
            if (this[columnIndex, rowIndex].Value == null)
            {
                return defValue;
            }
            else
            {
                return Conversions.ToInteger(this[columnIndex, rowIndex].Value);
            }
        }

        /// <summary>
        /// 指定のセルの値
        /// </summary>
        public virtual int get_ItemInt(string columnName, int rowIndex, int defValue)
        {
            // Same as the index overload, with the column found by name.
            if (this[columnName, rowIndex].Value == null)
            {
                return defValue;
            }
            else
            {
                return Conversions.ToInteger(this[columnName, rowIndex].Value);
            }
        }

        /// <summary>
        /// 指定のセルの値
        /// </summary>
        public virtual long get_ItemLng(int columnIndex, int rowIndex, long defValue)
        {
            // Same rule as get_ItemInt, widened to Int64. 2.5 still rounds to 2, and only values
            // beyond Int64 overflow.
            if (this[columnIndex, rowIndex].Value == null)
            {
                return defValue;
            }
            else
            {
                return Conversions.ToLong(this[columnIndex, rowIndex].Value);
            }
        }

        /// <summary>
        /// 指定のセルの値
        /// </summary>
        public virtual long get_ItemLng(string columnName, int rowIndex, long defValue)
        {
            // Same as the index overload, with the column found by name.
            if (this[columnName, rowIndex].Value == null)
            {
                return defValue;
            }
            else
            {
                return Conversions.ToLong(this[columnName, rowIndex].Value);
            }
        }

        /// <summary>
        /// 指定のセルの値
        /// </summary>
        public virtual double get_ItemDbl(int columnIndex, int rowIndex, double defValue)
        {
            // defValue is used only for null. A numeric string such as "1.5" converts, while text
            // that is not numeric throws InvalidCastException.
            if (this[columnIndex, rowIndex].Value == null)
            {
                return defValue;
            }
            else
            {
                return Conversions.ToDouble(this[columnIndex, rowIndex].Value);
            }
        }

        /// <summary>
        /// 指定のセルの値
        /// </summary>
        public virtual double get_ItemDbl(string columnName, int rowIndex, double defValue)
        {
            // Same as the index overload, with the column found by name.
            if (this[columnName, rowIndex].Value == null)
            {
                return defValue;
            }
            else
            {
                return Conversions.ToDouble(this[columnName, rowIndex].Value);
            }
        }

        /// <summary>
        /// 指定のセルの値
        /// </summary>
        public virtual decimal get_ItemDec(int columnIndex, int rowIndex, decimal defValue)
        {
            // Decimal conversion keeps the fractional digits without binary rounding. A value
            // outside the decimal range throws OverflowException.
            if (this[columnIndex, rowIndex].Value == null)
            {
                return defValue;
            }
            else
            {
                return Conversions.ToDecimal(this[columnIndex, rowIndex].Value);
            }
        }

        /// <summary>
        /// 指定のセルの値
        /// </summary>
        public virtual decimal get_ItemDec(string columnName, int rowIndex, decimal defValue)
        {
            // Same as the index overload, with the column found by name.
            if (this[columnName, rowIndex].Value == null)
            {
                return defValue;
            }
            else
            {
                return Conversions.ToDecimal(this[columnName, rowIndex].Value);
            }
        }

        /// <summary>
        /// The setter only stores the flag. No cell styles are applied or re-applied here when it
        /// changes.
        /// </summary>
        [BrowsableAttribute(true), DefaultValue(false), DescriptionAttribute("独自のデフォルトセルスタイルを使用する場合はTrueを設定します。Trueを設定した場合には、MyDefaultCellStyleNormal／MyDefaultCellStyleReadOnlyの内容が各セルのDefaultCellStyleに反映されます。フォームロード後にプログラムコードでセルのReadOnly属性を変更した場合は、手動でセル属性の再設定を行う必要があります。")]
        [Category("Extend - デザイン")]
        public virtual bool UseMyDefaultCellStyle
        {
            get
            {
                return _useMyDefaultCellStyle;
            }
            set
            {
                _useMyDefaultCellStyle = value;
            }
        }

    }

}
