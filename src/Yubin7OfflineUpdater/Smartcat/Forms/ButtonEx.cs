/*
 * Logs each button press through the base class's ClickBefore event. The handler reads the caption
 * and name of the form holding the button and writes an information log entry with the button's
 * text and name. It also carries a description string, SyoriInfo, which this class only stores.
 */
using Norroto.Elriza.Logger;

namespace Norroto.Yubin7OfflineUpdater.Smartcat.Forms
{
    public class ButtonEx : Norroto.ElriZa.Core.Forms.ButtonExBase
    {
        //---------変数宣言開始---------

        private string _syoriInfo;  //処理説明
                                    //---------変数宣言終了---------
        public ButtonEx()
        {
            // The handler runs on ClickBefore, which the base class raises.
            ClickBefore += ButtonEx_ClickBefore;

            //---------プロパティ初期値セット開始---------
            _syoriInfo = "";
            //---------プロパティ初期値セット終了---------
        }

        //---------プロパティ開始---------
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DefaultValue("")]
        [System.ComponentModel.Description("処理の説明を設定します。メニュー下部にこの文字列が表示されます。")]
        [System.ComponentModel.Category("Extend - 初期化")]
        public string SyoriInfo
        {
            get
            {
                return _syoriInfo;
            }
            set
            {
                _syoriInfo = value;
            }
        }
        //---------プロパティ終了---------

        private void ButtonEx_ClickBefore(object sender, ElriZa.Core.Forms.ButtonClickBeforeEventArgs e)
        {
            System.Windows.Forms.Form objForm;
            System.Collections.Hashtable objParamValue;

            // 親フォーム取得
            objForm = FindForm();

            // 引数設定
            objParamValue = Norroto.Elriza.Logger.LogWriterUtility.LogAdd("画面名", objForm.Text, null);
            // The LogAdd calls are chained, so each call receives the Hashtable returned by the
            // previous one, and the last table goes to LogInfo. objForm is used without a check,
            // so the button has to sit on a form when it is clicked.
            objParamValue = Norroto.Elriza.Logger.LogWriterUtility.LogAdd("画面ID", objForm.Name, objParamValue);

            // 情報ログ出力
            Norroto.Elriza.Logger.LogWriterUtility.LogInfo(this.Text + "ボタン(" + this.Name + ")が押下されました。", objParamValue);
        }
    }
}
