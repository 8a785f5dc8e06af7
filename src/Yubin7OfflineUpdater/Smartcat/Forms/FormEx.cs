/*
 * Styles a form's child controls and its caption once the form loads, and skips all of it in
 * design mode. The constructor hooks Load. The handler first appends the display name of
 * SharedInfo.ActivationMode to the caption. It then runs the styling passes in a fixed order:
 * default title labels, item name labels, must-title labels, tab controls, then data grids. Each
 * label pass selects LabelEx controls by one flag, so a label with several flags is restyled by
 * each matching pass, and the later pass wins wherever both set the same property. SharedInfo must
 * be assigned before Load for the caption to change.
 */
using Microsoft.VisualBasic;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Norroto.ElriZa.Core.Forms;
using Norroto.ElriZa.Core.Utility;
using Norroto.Yubin7OfflineUpdater.Smartcat.MyApplication;

namespace Norroto.Yubin7OfflineUpdater.Smartcat.Forms
{
    public class FormEx : Norroto.ElriZa.Core.Forms.FormExBase
    {
        //---------変数宣言開始---------
        private SharedInformation _sharedInfo;  //起動引数を受け取る情報格納クラス
        //---------変数宣言終了---------

        public FormEx()
        {
            // Hooking Load here lets every form derived from this class get the styling without
            // calling it itself.
            Load += FormEx_Load;

            //---------プロパティ初期値セット開始---------
            _sharedInfo = null;
            //---------プロパティ初期値セット終了---------
        }

        private void FormEx_Load(object sender, EventArgs e)
        {
            //---------処理(文言/パターン)開始---------
            if (SharedInfo != null)
            {
                // 稼動モードが設定されていればキャプションに稼動モードを追加
                if (Strings.StrComp(SharedInfo.ActivationMode, "") != 0)
                {
                    // The caption gains the name returned by GetFullName inside full-width
                    // parentheses. This runs on each Load, and it is skipped when the mode is an
                    // empty string.
                    Text = Text + "（" + Consts.AppSetting.ActivationMode.GetFullName(SharedInfo.ActivationMode) + "）";
                }

            }

            //---------処理終了---------
            SetDefaultTitleLabelProperty();
            // Runs after the default-title pass. IsDefaultTitleLabel is true unless cleared, so a
            // name label that keeps that default is styled twice, and the name colours set here
            // replace the default-title ones.
            SetNamesLabelProperty();
            // Runs last among the label passes, so its colours override either earlier pass on a
            // label carrying several flags.
            SetMustTitleLabelProperty();
            SetTabControl();
            // Applies to any DataGridView, so DataGridViewEx grids are included.
            SetDataGridView();
        }

        /// <summary>
        /// Public, so a form can reapply the style later; the per-label overload does the actual
        /// work.
        /// </summary>
        public void SetDefaultTitleLabelProperty()
        {
            //フォーム上の標準タイトルラベルの属性を設定する
            //ラベルは指定のデザインモードを標準設定

            if (!DesignMode)
            {
                // Matches every LabelEx whose IsDefaultTitleLabel is still at its default of true;
                // labels of other types are never touched.
                var lblList = SharedControl.GetChildControls(this).OfType<LabelEx>().Where(x => x.IsDefaultTitleLabel);
                foreach (var lbl in lblList)
                {
                    SetDefaultTitleLabelProperty(lbl);
                }
            }
        }

        /// <summary>
        /// Single-label overload. It checks DesignMode itself, so calling it in the designer
        /// changes nothing.
        /// </summary>
        public void SetDefaultTitleLabelProperty(LabelEx lbl)
        {
            //フォーム上の標準タイトルラベルの属性を設定する
            //ラベルは指定のデザインモードを標準設定

            if (!DesignMode)
            {
                // Rounded rectangle, web-style gradation and a 3-pixel left padding, the same
                // shape used by all three label styles in this class.
                lbl.LabelStyle = LabelExBase.LabelStyleList.RoundRect;
                lbl.LabelFillMode = LabelExBase.LabelFillModeList.WebGradation;
                lbl.Padding = new Padding(3, 0, 0, 0);

                lbl.PatternForeColorA = System.Drawing.Color.MediumBlue;
                lbl.PatternForeColorB = System.Drawing.Color.MediumBlue;
                lbl.PatternForeColorC = System.Drawing.Color.MediumBlue;
                lbl.PatternBackColorA = System.Drawing.Color.LightCyan;
                lbl.PatternBackColorB = System.Drawing.Color.FromArgb(174, 221, 249);
                lbl.PatternBackColorC = System.Drawing.Color.FromArgb(174, 221, 249);
                lbl.PatternBackColorD = System.Drawing.Color.FromArgb(174, 221, 249);
                lbl.PatternBorderColorA = System.Drawing.Color.DodgerBlue;
                lbl.PatternBorderColorB = System.Drawing.Color.DodgerBlue;
                lbl.PatternBorderColorC = System.Drawing.Color.DodgerBlue;
                lbl.PatternBorderColorD = System.Drawing.Color.DodgerBlue;
                lbl.PatternBorderSizeA = 1.0F;
                lbl.PatternBorderSizeB = 1.0F;

                // Assigns a new 12-point bold MS UI Gothic font, replacing any font chosen in the
                // designer.
                lbl.Font = new Font("MS UI Gothic", 12.0F, FontStyle.Bold);
            }
        }

        private void SetNamesLabelProperty()
        {
            //フォーム上の標準項目名の属性を設定する

            if (!DesignMode)
            {
                // Same selection as the default-title pass but keyed on IsNamesLabel; the styling
                // is inlined, with no public per-label overload.
                var lblList = SharedControl.GetChildControls(this).OfType<LabelEx>().Where(x => x.IsNamesLabel);
                foreach (var lbl in lblList)
                {
                    lbl.LabelStyle = LabelExBase.LabelStyleList.RoundRect;
                    lbl.LabelFillMode = LabelExBase.LabelFillModeList.WebGradation;
                    lbl.Padding = new Padding(3, 0, 0, 0);

                    lbl.PatternForeColorA = System.Drawing.Color.DarkSlateBlue;
                    lbl.PatternForeColorB = System.Drawing.Color.DarkSlateBlue;
                    lbl.PatternForeColorC = System.Drawing.Color.DarkSlateBlue;
                    lbl.PatternBackColorA = System.Drawing.Color.Linen;
                    lbl.PatternBackColorB = System.Drawing.Color.Bisque;
                    lbl.PatternBackColorC = System.Drawing.Color.Bisque;
                    lbl.PatternBackColorD = System.Drawing.Color.Bisque;
                    lbl.PatternBorderColorA = System.Drawing.Color.Orange;
                    lbl.PatternBorderColorB = System.Drawing.Color.DarkOrange;
                    lbl.PatternBorderColorC = System.Drawing.Color.DarkOrange;
                    lbl.PatternBorderColorD = System.Drawing.Color.DarkOrange;
                    lbl.PatternBorderSizeA = 1.0F;
                    lbl.PatternBorderSizeB = 1.0F;

                    lbl.Font = new Font("MS UI Gothic", 12.0F, FontStyle.Bold);
                }
            }
        }

        public void SetMustTitleLabelProperty()
        {
            //フォーム上の必須タイトルの属性を設定する
            //ラベルは指定のデザインモードを標準設定

            if (!DesignMode)
            {
                var lblList = SharedControl.GetChildControls(this).OfType<LabelEx>().Where(x => x.IsMustTitleLabel);
                foreach (var lbl in lblList)
                {
                    SetMustTitleLabelProperty(lbl);
                }
            }
        }

        /// <summary>
        /// Single-label overload for the must-title style, also inert in design mode.
        /// </summary>
        public void SetMustTitleLabelProperty(LabelEx lbl)
        {
            //フォーム上の必須タイトルラベルの属性を設定する
            //ラベルは指定のデザインモードを標準設定

            if (!DesignMode)
            {
                lbl.LabelStyle = LabelExBase.LabelStyleList.RoundRect;
                lbl.LabelFillMode = LabelExBase.LabelFillModeList.WebGradation;
                lbl.Padding = new Padding(3, 0, 0, 0);

                lbl.PatternForeColorA = System.Drawing.Color.White;
                lbl.PatternBackColorA = System.Drawing.Color.SkyBlue;
                lbl.PatternBackColorB = System.Drawing.Color.DodgerBlue;
                lbl.PatternBackColorC = System.Drawing.Color.DodgerBlue;
                lbl.PatternBackColorD = System.Drawing.Color.DodgerBlue;
                lbl.PatternBorderColorA = System.Drawing.SystemColors.HotTrack;
                lbl.PatternBorderColorB = System.Drawing.Color.MediumBlue;
                lbl.PatternBorderColorC = System.Drawing.Color.MediumBlue;
                lbl.PatternBorderColorD = System.Drawing.Color.MediumBlue;
                lbl.PatternBorderSizeA = 1.0F;
                lbl.PatternBorderSizeB = 1.0F;
                // These assignments come after the earlier ones, so ForeColorA ends as White and
                // ForeColorB and ForeColorC end as Black.
                lbl.PatternForeColorA = Color.White;
                lbl.PatternForeColorB = Color.Black;
                lbl.PatternForeColorC = Color.Black;

                lbl.Font = new Font("MS UI Gothic", 12.0F, FontStyle.Bold);
            }
        }

        private void SetTabControl()
        {
            //フォーム上のタブコントロールの属性を設定する
            if (!DesignMode)
            {
                // Selects every TabControl, including TabControlEx, and sets only its font;
                // Select(x => x) passes items through unchanged.
                var tabList = SharedControl.GetChildControls(this).OfType<TabControl>().Select(x => x);
                foreach (var tab in tabList)
                {
                    tab.Font = new Font("MS UI Gothic", 12.0F);
                }
            }

        }

        private void SetDataGridView()
        {
            //フォーム上のデータグリッドビューの属性を設定する
            if (!DesignMode)
            {
                var dgrList = SharedControl.GetChildControls(this).OfType<DataGridView>().Select(x => x);
                foreach (var dgr in dgrList)
                {
                    // Left padding, in pixels, given to text box columns that have none.
                    int DataGridViewTextBoxColumnsLeftAddPadding = 4;

                    //フォーム上のデータグリッドビューの属性を設定する
                    var sdgrCell = dgr;

                    for (int i = 0; i <= sdgrCell.Columns.Count - 1; i++)
                    {
                        var padding = sdgrCell.Columns[i].DefaultCellStyle.Padding;
                        // Padding is a struct, so the change is made on a local copy and then
                        // assigned back to the column's style; changing the copy alone would leave
                        // the column as it was.
                        var padding2 = new Padding(padding.Left, padding.Top, padding.Right, padding.Bottom);
                        // Example: a text box column with padding (0,2,0,2) becomes (4,2,0,2). A
                        // column whose left padding is 6, or a check box column, keeps its
                        // padding.
                        if (sdgrCell.Columns[i] is DataGridViewTextBoxColumn && padding2.Left == 0)
                        {
                            padding2.Left = DataGridViewTextBoxColumnsLeftAddPadding;
                            sdgrCell.Columns[i].DefaultCellStyle.Padding = padding2;
                        }

                    }

                    // Header and cell fonts become 9-point MS UI Gothic for every grid, whatever
                    // the designer set.
                    dgr.ColumnHeadersDefaultCellStyle.Font = new Font("MS UI Gothic", 9.0F);
                    dgr.DefaultCellStyle.Font = new Font("MS UI Gothic", 9.0F);
                }

            }
        }

        /// <summary>
        /// Hidden from the property grid, so the value is assigned in code.
        /// </summary>
        [Browsable(false)]
        public SharedInformation SharedInfo
        {
            get
            {
                return _sharedInfo;
            }
            set
            {
                // Stored locally with the SharedInformation type and also handed to the base
                // class, so code in both classes sees the same object; the getter reads only the
                // local field.
                _sharedInfo = value;
                base.SharedInfo = value;
            }
        }
    }
}
