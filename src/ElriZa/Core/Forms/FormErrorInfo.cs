namespace Norroto.ElriZa.Core.Forms
{
    /// <summary>
    /// ValidateChildrenでエラーが検出された場合に返却する構造体です
    /// 
    /// <remarks>
    /// Yubin４Update ver 2.1対応版から追加
    /// 
    /// デフォルトの状態では正しい値を返却しません。
    /// 必ずエラーが検出された場合はOnValidatingAlertに受け取った構造体のMsgプロパティに入力を促す
    /// メッセージ等をセットして呼出し側へ返却して下さい。
    /// 
    /// Ver 2.1対応版でFormAlertArgsという構造体名から変更しています。
    /// </remarks>
    /// </summary>
    public class FormErrorInfo
    {
        /// <summary>
        /// Stays null until the receiver sets it, so a FormErrorInfo that nobody filled in carries
        /// no message.
        /// </summary>
        private string _msg;

        public FormErrorInfo()
        {
        }

        /// <summary>
        /// エラーメッセージを取得・設定を行います
        /// </summary>
        public string Msg
        {
            get
            {
                return _msg;
            }
            set
            {
                _msg = value;
            }
        }
    }
}
