/*
 * Builds a search dialog at run time and hands the row the user picks back to the caller through
 * EsParams. Assigning EsParams runs InitSetting, which takes the rows from a BindingSource or
 * IList, may read the field definitions from the first row, and then adds one text box with a
 * label per keyword item and one grid column per display item. In automatic mode each text change
 * filters the whole in-memory list again. In semi-auto mode the Search button builds a parameter
 * object and passes it to SemiAutoSearchExcute. EsParams must be assigned before the form loads,
 * because Load closes the form when no rows were found.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Norroto.ElriZa.Core.EnumType;
using Norroto.ElriZa.Core.Forms;
using Norroto.ElriZa.Core.Forms.DataGridViewColumn;
using Norroto.ElriZa.Core.Intfs;
using Norroto.ElriZa.Core.Utility;

namespace Norroto.ElriZa.Core
{
    /// <summary>
    /// 簡易検索Form
    /// </summary>
    public partial class EasySearchWindow : Norroto.ElriZa.Core.Forms.FormExBase
    {

        #region メンバ変数

        /// <summary>
        /// 簡易検索Form用パラメータ
        /// </summary>
        private EasySearchWindowParams _esParams;
        public Norroto.ElriZa.Core.Forms.EasySearchWindowParams EsParams
        {
            get { return _esParams;}
            // A second assignment reads the data source and resets the result fields again, but
            // the grid already has columns by then, so no fields or columns are added.
            set
            {
                _esParams = value;
                //パラメータで受け取った内容でフォーム表示を初期化
                InitSetting();
            }

        }

        /// <summary>
        /// フィルタリング対象のDataSource
        /// </summary>
        private IList _paramDataSource;

        /// <summary>
        /// 自動絞込みのジョブNo
        /// </summary>
        private decimal _jobNumber;

        /// <summary>
        /// 絞込みキーワード用リスト
        /// </summary>
        private List<KeyWordItems> _keyWordItemList;
        /// <summary>
        /// Pairs one search item definition with the text box made for it. KeyWordTextBox stays
        /// null for items that are not keyword members, so any code that reads Text must check for
        /// null or filter on IsKeyWordMember.
        /// </summary>
        private class KeyWordItems
        {
            public TextBoxExBase KeyWordTextBox;
            public EasySearchWindowParamItems ParamItem;

            public KeyWordItems()
            {
                this.KeyWordTextBox = null;
                this.ParamItem = null;
            }
        }

        #endregion

        #region プロパティ

        /// <summary>
        /// Only btnSearch_Click invokes this, with the parameter object it builds, and it reads
        /// Count on the result straight away. In semi-auto mode it must be assigned before the user
        /// can click Search.
        /// </summary>
        public Func<object, IList> SemiAutoSearchExcute
        {
            get
            {
                return _semiAutoSearchExcute;
            }
            set
            {
                _semiAutoSearchExcute = value;
            }
        }
        private Func<object, IList> _semiAutoSearchExcute;
        #endregion

        #region コンストラクタ

        /// <summary>
        /// 初期化処理
        /// </summary>
        public EasySearchWindow()
        {
            // These handlers are attached before InitializeComponent, so they are in place before
            // any EsParams assignment by the caller.
            Load += EasySearchWindow_Load;
            Shown += EasySearchWindow_Shown;

            // The grid has no columns after this call, which is the condition InitSetting checks
            // before it builds the fields and columns.
            InitializeComponent();

            _esParams = null;
            _paramDataSource = null;
            _jobNumber = 0;
            // AddKeyWordInputField only appends to this list and nothing here clears it. Its order
            // follows SearchItems.
            _keyWordItemList = new List<KeyWordItems>();
        }

        #endregion

        #region イベント

        /// <summary>
        /// 初期化処理
        /// </summary>
        private void EasySearchWindow_Load(object sender, EventArgs e)
        {

            //検索結果が空の場合
            if ( this._paramDataSource == null || this._paramDataSource.Count == 0 )
            {
                // _paramDataSource is null when EsParams was never assigned or its source was
                // neither a BindingSource nor an IList. The form closes before it is shown, and
                // IsSearchCancel keeps whatever InitSetting last set.
                MessageBox.Show("検索対象データが存在しません。" + Constants.vbCrLf + "簡易検索の実行を取消しました。", "情報", MessageBoxButtons.OK, MessageBoxIcon.Information);
                this.Close();
            }
            
        }

        /// <summary>
        /// フォームの表示
        /// </summary>
        private void EasySearchWindow_Shown(object sender, EventArgs e)
        {

            //表示開始位置を検索条件の最上に設定
            this.FocusControlTop(this);
            //検索結果にフォーカスがない場合は、フォーカス自体を外す
            if ( !this.ActiveControl.Equals(this.dgvResult) )
            {
                // Clearing CurrentCell removes the row highlight, so in automatic mode the full
                // list shows with no row marked while the first text box has focus.
                this.dgvResult.CurrentCell = null;
            }

        }

        /// <summary>
        /// 絞込みキーワード(共通)が変更された場合
        /// </summary>
        private void KeyWordTextChanged(object sender, EventArgs e)
        {

            //セミオートサーチは処理しない
            if ( this._esParams.SearchAction != EasySearchWindowParams.SearchActionList.SemiAutoSearch )
            {
                //ジョブNoにタイムスタンプを設定
                this.DoDataSourceFilter(this._jobNumber);
            }

        }

        /// <summary>
        /// 自動絞込みを実行する処理の、呼び出しスレッド
        /// </summary>
        public delegate void AutoCompThreadDelegate();

        /// <summary>
        /// 自動絞込みを実行する処理の、呼び出しスレッド
        /// </summary>
        private void AutoCompThreadStart()
        {
            // Blocks the calling thread for 100 milliseconds and does nothing else.
            System.Threading.Thread.Sleep(100);
        }

        /// <summary>
        /// 自動絞込みを実行する処理の、コールバック
        /// </summary>
        private void AutoCompThreadCallback(IAsyncResult ar)
        {
            //異なるスレッドからコントロールを参照すると、ランタイム エラーが出るので、元のスレッドを呼び以下の処理を行う
            this.Invoke(new AutoCompFilterDelegate(DoDataSourceFilter), (decimal)ar.AsyncState);
        }

        /// <summary>
        /// 自動絞込みを実行する
        /// </summary>
        /// <param name="jobNumber">祖父するジョブNumber</param>
        public delegate void AutoCompFilterDelegate(decimal jobNumber);

        /// <summary>
        /// 自動絞込みを実行する
        /// </summary>
        /// <param name="jobNumber">祖父するジョブNumber</param>
        private void DoDataSourceFilter(decimal jobNumber)
        {

            //ジョブNoの確認
            if ( this._jobNumber != jobNumber )
            {
                // Drops the request when the job number it carries no longer matches the field. A
                // direct call from KeyWordTextChanged passes the field itself, so it always goes
                // on.
                return;
            }

            //１行でも検索に入力がされているかチェック
            dgvResult.ErrorClearAll();
            // Items that are not keyword members have no text box and are skipped here. When every
            // box is empty the whole source list is shown again without filtering.
            if ( this._keyWordItemList.Where(x => x.KeyWordTextBox != null && Operators.CompareString(x.KeyWordTextBox.Text, "", false) != 0).ToList().Count == 0)
            {
                // The original list is bound itself, not a copy, so the rows are the caller's
                // objects.
                dgvResult.DataSource = this._paramDataSource;
                //フォーカスがDataGridViewでない場合は、フォーカスを外す
                if ( this.ActiveControl.Equals(dgvResult) )
                {
                    // If the user is in the grid, the current cell is kept so the position is not
                    // lost while they move through it.
                    return;
                }
                dgvResult.CurrentCell = null;

                return;
            }

            //keyWordに検索値を設定する
            Dictionary<string, string> keyWord = new Dictionary<string, string>();
            // Maps each keyword property name to its normalized input. Two keyword items with the
            // same DataPropertyName would make Dictionary.Add throw.
            foreach ( KeyWordItems item in this._keyWordItemList)
            {
                if ( item.ParamItem.IsKeyWordMember )
                {
                    keyWord.Add(item.ParamItem.DataPropertyName, SharedFormat.SearchFormatString(item.KeyWordTextBox.Text));

                }

            }

            //データの絞込み
            List<object> workList = new List<object>();

            object item2;
            // Each source row is tested against every keyword item, so conditions combine as AND.
            // With Name "ab" and Code "9" typed, a row is kept only if its Name contains ab and
            // its Code contains 9.
            foreach ( var currentItem2 in this._paramDataSource )
            {
                item2 = currentItem2;
                // A row counts as a match unless some keyword fails, so when there are no keyword
                // items every row is kept.
                bool find = true;
                foreach ( KeyWordItems keyword in this._keyWordItemList )
                {
                    if ( keyword.ParamItem.IsKeyWordMember )
                    {
                        // A row matches only if every keyword column contains its text (wildcards
                        // on both sides make it a substring test), so an empty box matches every
                        // row. Both the cell value and the input pass through SearchFormatString
                        // so they compare in the same normalized form; a null property value is
                        // compared as an empty string.
                        if ( LikeOperator.LikeString(SharedFormat.SearchFormatString(Convert.ToString(SharedReflection.GetProperty(item2, keyword.ParamItem.DataPropertyName))), $"*{EscapeLikePattern(keyWord[keyword.ParamItem.DataPropertyName])}*", CompareMethod.Binary) == false)
                        {
                            // The first failing keyword is enough to reject the row, so the
                            // remaining keywords are not evaluated for it.
                            find = false;
                            break;
                        }

                    }

                }

                if ( find )
                {
                    workList.Add(item2);
                }

            }

            //フィルタの実行結果を表示
            if ( decimal.Compare(this._jobNumber, jobNumber) == 0)
            {

                // The job number is checked again before the grid is touched, so a result built
                // for an older request is not shown.
                if ( this._paramDataSource.Count == 0 || workList.Count == 0 )
                {
                    // An empty result unbinds the grid instead of binding an empty list.
                    dgvResult.DataSource = null;
                }
                else
                {
                    // workList is a new list on each call, but it holds references to the same row
                    // objects as the source.
                    dgvResult.DataSource = workList;
                }

                //フォーカスがDataGridViewでない場合は、フォーカスを外す
                if ( !this.ActiveControl.Equals(dgvResult) )
                {
                    dgvResult.CurrentCell = null;
                }

            }

        }

        /// <summary>
        /// DataGridViewで行が選択された
        /// </summary>
        private void dgvResult_UserRowSelect(object sender, UserRowSelectEventArgs e)
        {

            //キャンセルではない
            _esParams.IsSearchCancel = false;

            //選択改正行から検索値用データを取得
            _esParams.ResultSelectValue = SharedReflection.GetProperty(e.selectedRow.DataBoundItem, this._esParams.ResultMember);

            //選択行のデータを取得
            this._esParams.ResultSelectDataBoundItem = e.selectedRow.DataBoundItem;

            //フォーム閉じる
            Close();

        }

        /// <summary>
        /// DataGridView取得でイベント発生
        /// </summary>
        private void dgvResult_Enter(object sender, EventArgs e)
        {

            //行が選択されていなかった場合は、1行目を選択済み行にする
            if ( dgvResult.CurrentCell != null )
            {
                // Only acts when a current cell exists. When other code has set CurrentCell to
                // null, nothing is selected on entry.
                dgvResult.Rows[dgvResult.CurrentCell.RowIndex].Selected = true;
            }

        }

        /// <summary>
        /// DataGridView喪失でイベント発生
        /// </summary>
        private void dgvResult_Leave(object sender, EventArgs e)
        {

            //行が選択済みになっていた場合は、解除する
            dgvResult.ClearSelection();

        }

        /// <summary>
        /// 絞込みキーワードで最後のTextBoxがEnterでパース
        /// </summary>
        private void KeyWordKeyPressEnter(object sender, KeyPressEnterEventArgs e)
        {

            //先頭キーワードのTextBoxを求める
            TextBoxExBase topText = this._keyWordItemList.Where(x => x.KeyWordTextBox != null).OrderBy(x => x.KeyWordTextBox.TabIndex).First().KeyWordTextBox;

            //最後の検索値のTextBoxを求める
            TextBoxExBase lastText = this._keyWordItemList.Where(x => x.KeyWordTextBox != null).OrderBy(x => x.KeyWordTextBox.TabIndex).Last().KeyWordTextBox;


            //検索結果が対象ゼロの場合
            if ( dgvResult.RowCount == 0 )
            {
                //最後検索値のフィールドからEnterで先頭TextBoxにフォーカスを移動
                if ( sender.Equals(lastText) )
                {
                    // Only when the grid is empty and Enter is pressed in the last box by
                    // TabIndex: it sets MoveCancel and sends focus back to the first box. When the
                    // grid has rows, Enter is left alone. First and Last cannot fail here, because
                    // the handler is only attached to generated boxes.
                    e.MoveCancel = true;
                    topText.Focus();
                }

            }

        }

        #region セミオートサーチ用イベント

        /// <summary>
        /// 検索ボタンクリック
        /// </summary>
        private void btnSearch_Click(object sender, EventArgs e)
        {

            //パラメータ用オブジェクト作成
            object param = Activator.CreateInstance(this._paramDataSource[0].GetType());

            //各入力値をパラメータ用オブジェクトに代入
            foreach ( KeyWordItems item in this._keyWordItemList )
            {
                // The parameter object is created with the type of the first source row, so that
                // type needs a public parameterless constructor. Load guarantees at least one row.
                // Only boxes with text are copied, and each one as a string.
                if ( item.KeyWordTextBox != null && Operators.CompareString(item.KeyWordTextBox.Text, "", false) != 0)
                {
                    SharedReflection.SetProperty(param, item.ParamItem.DataPropertyName, item.KeyWordTextBox.Text);
                }

            }

            //検索を実行
            var resultList = this._semiAutoSearchExcute.Invoke(param);

            //DataGridViewにデータを再設定
            if ( resultList.Count == 0 )
            {
                // The grid is emptied before the error is shown, so no stale result stays visible.
                dgvResult.DataSource = null;

                //フォーカスを検索値の最上位に戻す
                this.Controls.OfType<TextBox>().OrderBy(x => x.TabIndex).First().Focus();

                //対象データが見つからないアラートを表示する
                MessageBoxExBase.ShowError(MsgEnumError.NotFoundData);
                return;
            }
            else
            {
                // The returned list replaces what the grid shows, while _paramDataSource keeps the
                // list the caller supplied.
                dgvResult.DataSource = resultList;

                //フォーカスをGridViewに移動
                dgvResult.Focus();
            }

        }

        /// <summary>
        /// クリアボタンクリック
        /// </summary>
        private void btnClear_Click(object sender, EventArgs e)
        {

            //入力項目をクリア
            foreach (TextBoxExBase item in this.Controls.OfType<TextBoxExBase>().Select(x => x))
            {
                // Clearing does not filter again because KeyWordTextChanged ignores semi-auto
                // mode, so the grid stays empty until the next search.
                item.ControlClear();
            }

            dgvResult.DataSource = null;

            //フォーカスを検索値の最上位に戻す
            this.Controls.OfType<TextBox>().OrderBy(x => x.TabIndex).First().Focus();

        }

        #endregion


        #endregion

        #region 共通メソッド

        /// <summary>
        /// Like比較用に特殊文字を文字として扱う
        /// </summary>
        private static string EscapeLikePattern(string value)
        {
            // Wraps the Like wildcards [, ?, # and * in brackets so each one matches only itself.
            // For example a*b# becomes a[*]b[#], and a null value gives an empty string.
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            foreach ( char c in value ?? "" )
            {
                if ( c == '[' || c == '?' || c == '#' || c == '*' )
                {
                    sb.Append('[').Append(c).Append(']');
                }
                else
                {
                    sb.Append(c);
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// 入力フィールドを簡易検索に追加
        /// </summary>
        /// <param name="item">検索パラメータの１項目</param>
        private void AddKeyWordInputField(EasySearchWindowParamItems item, ref int addText)
        {

            //絞込みキーワードのリストに追加
            KeyWordItems wkItems = new KeyWordItems();
            wkItems.ParamItem = item;
            // Stays null unless the item is a keyword member, so only keyword items get a text
            // box.
            wkItems.KeyWordTextBox = null;
            this._keyWordItemList.Add(wkItems);

            //絞込み条件に含める場合
            if ( item.IsKeyWordMember )
            {

                //フォームにフィールドとラベル追加
                TextBoxExBase wkText = new TextBoxExBase();
                this.Controls.Add(wkText);

                //フィールド設定
                wkText.Name = "txtAutoCreate" + addText.ToString();
                wkText.Font = new System.Drawing.Font("メイリオ", 9.0f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, Conversions.ToByte(128));
                // addText counts the generated text boxes and serves as both tab order and row
                // index. With a box height of 25, the rows sit at Top 82, 113 and 144.
                wkText.TabIndex = addText;
                // Leaves a 200 px label column plus a 2 px gap. This matches the left edge of 208,
                // which is the label's left of 6 plus 202.
                wkText.Width = this.lblFilterTitle.Width - 200 - 2;

                wkText.ControlSetting.ViewItemName = item.Text;
                wkText.ImeMode = item.ImeMode;

                // This is computed after the font is set, so Height already reflects the font.
                wkText.Location = new Point(208, 82 + (wkText.Height + 6) * addText);
                wkText.Visible = true;

                //コントロールON/OFFメッセージに表示する名称を指定
                wkText.ControlSetting.ViewItemName = item.Text;

                //初期設定
                wkText.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;

                //ValueMemberをリストに保存
                wkItems.KeyWordTextBox = wkText;

                //テキストボックスにChangeイベントを作る
                wkText.TextChanged += KeyWordTextChanged;

                //テキストボックスにEnter押下を作る
                wkText.KeyPressEnter += KeyWordKeyPressEnter;

                //ラベル
                addText += 1;
                // addText has already been incremented, so the label for txtAutoCreate0 is named
                // lblAutoCreate1.
                LabelExBase wkLabel = new LabelExBase();
                this.Controls.Add(wkLabel);
                wkLabel.Name = "lblAutoCreate" + addText.ToString();
                wkLabel.AutoSize = false;
                wkLabel.TextAlign = ContentAlignment.MiddleLeft;
                // The label is two pixels taller than the box, rounded up to an even number. A box
                // height of 25 gives 27, which is odd, so 28 is used; a height of 24 gives 26.
                if ( (wkText.Height + 2) % 2 == 0)
                {
                    wkLabel.Size = new Size(200, wkText.Height + 2);
                }
                else
                {
                    wkLabel.Size = new Size(200, wkText.Height + 2 + 1);
                }

                // Starting one pixel above the box and being at least two pixels taller lets the
                // label frame the box vertically.
                wkLabel.Location = new Point(6, wkText.Top - 1);
                wkLabel.Visible = true;
                wkLabel.Text = item.Text;

                //検索部品用Label設定
                wkLabel.BackColor = Color.Transparent;
                wkLabel.Font = new System.Drawing.Font("メイリオ", 9.0f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, Conversions.ToByte(128));
                wkLabel.Padding = new Padding(5, 0, 0, 0);
                wkLabel.LabelFillMode = LabelExBase.LabelFillModeList.WebGradation;
                wkLabel.LabelStyle = LabelExBase.LabelStyleList.BevelRect;
                wkLabel.PatternBackColorA = Color.White;
                wkLabel.PatternBackColorB = Color.Black;
                wkLabel.PatternBackColorC = Color.Black;
                wkLabel.PatternBackColorD = Color.DimGray;
                wkLabel.PatternBorderColorA = Color.DimGray;
                wkLabel.PatternBorderColorB = Color.Black;
                wkLabel.PatternBorderColorC = Color.Black;
                wkLabel.PatternBorderColorD = Color.DimGray;
                wkLabel.PatternBorderSizeA = 1.0f;
                wkLabel.PatternCornerSizeA = 1.0f;
                wkLabel.PatternForeColorA = Color.White;

                //フォーム高さ変更
                this.Height = this.Height + (wkText.Height + 6);
                // The form grows by one row for each box. After the first box addText is 1, so 2
                // extra pixels are added only once.
                if ( addText <= 1 )
                {
                    this.Height = this.Height + 2;
                }

            }

        }

        /// <summary>
        /// 表示対象の項目をDataGridViewに追加
        /// </summary>
        /// <param name="item">検索パラメータの１項目</param>
        private void AddDataGridViewColumn(EasySearchWindowParamItems item)
        {

            //検索結果に表示フラグが立っている場合
            if ( item.IsDisplayMember )
            {

                //DataGridViewColumnの生成
                DataGridViewTextBoxColumnExBase wkColumn = new DataGridViewTextBoxColumnExBase();
                // Columns are added only for display items, so a keyword item that is not a
                // display item can filter the rows without being shown.
                wkColumn.HeaderText = item.Text;
                wkColumn.Width = item.Width;
                // Setting the minimum to the same width stops the user from narrowing the column
                // below its defined width.
                wkColumn.MinimumWidth = item.Width;
                wkColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
                // Uses the current column count as a suffix, giving AutoCreateColumn0,
                // AutoCreateColumn1 and so on in order.
                wkColumn.Name = "AutoCreateColumn" + dgvResult.Columns.Count.ToString();
                wkColumn.DataPropertyName = item.DataPropertyName;
                wkColumn.DefaultCellStyle.Padding = new Padding(2, 0, 2, 0);

                //DataGridViewに追加
                dgvResult.Columns.Add(wkColumn);

            }

        }

        #endregion

        #region EasySearchWindowの初期化

        /// <summary>
        /// フォーム期的編集
        /// </summary>
        private void InitSetting()
        {

            //DataSource
            if ( this._esParams.SearchDataSource is BindingSource )
            {
                // The BindingSource's DataSource is cast to IList, so a non-list source would
                // throw. A source of any other type leaves _paramDataSource as it was.
                this._paramDataSource = (IList)((BindingSource)this._esParams.SearchDataSource).DataSource;
            }
            else if ( this._esParams.SearchDataSource is IList )
            {
                this._paramDataSource = (IList)this._esParams.SearchDataSource;
            }
            
            //パラメータ定義クラスインスタンスを受け取る場合
            if ( this._esParams.SearchBindMode == EasySearchWindowParams.SearchBindModeList.DataSource && this._paramDataSource != null && this._paramDataSource.Count > 0 && this._paramDataSource[0] is IEasySearchWindowParamsReader )
            {
                //パラメータ定義クラスインスタンスから設定を取得して設定
                SetEasySearchWindowParams((IEasySearchWindowParamsReader)this._paramDataSource[0]);
            }

            //カラムが定義されていない場合は生成
            if ( dgvResult.Columns.Count == 0 )
            {
                // Turning off generated columns means only the columns built from the item
                // definitions appear.
                dgvResult.AutoGenerateColumns = false;

                //メンバ定義オブジェクトから設定する場合
                int addText = 0;

                //検索対象のカラム数分、処理を繰り返し
                int roopEnd;
                int wkFor2;
                // With zero search items the loop body never runs, and no fields or columns are
                // made.
                roopEnd = this._esParams.SearchItems.Count - 1;
                for ( wkFor2 = 0; wkFor2 <= roopEnd; wkFor2++ )
                {
                    EasySearchWindowParamItems item = EsParams.SearchItems[wkFor2];

                    //入力フィールドを簡易検索に追加
                    AddKeyWordInputField(item, ref addText);

                    //表示対象の項目をDataGridViewに追加
                    AddDataGridViewColumn(item);

                }

                //列幅で最後の列は、DataGridViewの端まで広げる
                if ( dgvResult.Columns.Count > 0 )
                {
                    // The last column fills the rest of the width. With no display items this step
                    // is skipped.
                    dgvResult.Columns[dgvResult.Columns.Count - 1].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                }

                //セミオートサーチの場合に表示を初期化
                if ( EsParams.SearchAction == EasySearchWindowParams.SearchActionList.SemiAutoSearch )
                {

                    //上下余白を確保する
                    this.Height = this.Height + (this.btnSearch.Height + 5);

                    // Each height increase so far has pushed the bottom-anchored result title and
                    // grid downwards, leaving room for the buttons above the title.
                    this.btnSearch.Visible = true;
                    this.btnClear.Visible = true;

                    this.btnSearch.Top = this.lblResultTitle.Top - this.btnSearch.Height - 10;
                    this.btnClear.Top = this.btnSearch.Top;

                    // The text boxes use tab indexes 0 to n-1, so with three items the buttons get
                    // 3 and 4 and the grid gets 5.
                    this.btnSearch.TabIndex = this._esParams.SearchItems.Count;
                    this.btnClear.TabIndex = this._esParams.SearchItems.Count + 1;
                    this.dgvResult.TabIndex = this._esParams.SearchItems.Count + 2;

                    this.lblInformation.Text = "検索条件を入力して[ 検索ボタン ]をクリックすると結果が表示されます";

                }
                //オートコンプリートの場合は、以下の表示初期化を行う
                else
                {

                    // In semi-auto mode the grid starts unbound, while here the full list is shown
                    // at once.
                    this.dgvResult.TabIndex = this._esParams.SearchItems.Count;

                    this.lblInformation.Text = "検索条件に文字を入力すると自動的に絞込みが実行されます";

                    this.dgvResult.DataSource = this._paramDataSource;
                    // No row is highlighted at first, so the focus rule in Shown has nothing to
                    // clear.
                    this.dgvResult.CurrentCell = null;

                }

                //レイアウト設定
                this.lblResultTitle.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
                // The title and grid were anchored to the bottom so each height increase moved
                // them down. Anchoring them to the top now fixes their place below the fields, and
                // later resizing stretches only the grid.
                this.dgvResult.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;

                //フォームが指定サイズより小さい場合は、補正する
                if ( this.Height < 660 )
                {
                    // Because the anchors were switched just before, raising the height to 660
                    // makes the grid taller instead of moving it.
                    this.Height = 660;
                }

            }

            //処理判断用変数の初期化
            _esParams.IsSearchCancel = true;
            // IsSearchCancel stays true unless the user picks a row, so closing by any other route
            // reads as a cancel.
            _esParams.ResultSelectValue = null;

        }

        /// <summary>
        /// 簡易検索設定を取得
        /// </summary>
        private void SetEasySearchWindowParams(IEasySearchWindowParamsReader iParam)
        {

            // The settings are read from the first row only, which must implement
            // IEasySearchWindowParamsReader.
            EasySearchWindowCallParams callParams = iParam.ReadEasySearchWindowParams();

            //ResultMemberの初期化
            if ( Operators.CompareString(this._esParams.ResultMember, "", false) == 0 )
            {
                // CompareString treats a null string as equal to an empty one, so both null and
                // empty ResultMember get the default, while a value set by the caller is kept.
                this._esParams.ResultMember = callParams.DefaultResultMember;
            }

            //SearchItemsの設定をコピー
            this._esParams.SetSearchItems(callParams.SearchItems);

        }

        #endregion

    }

    }
