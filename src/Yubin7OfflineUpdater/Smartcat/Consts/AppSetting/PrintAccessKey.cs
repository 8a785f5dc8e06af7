namespace Norroto.Yubin7OfflineUpdater.Smartcat.Consts.AppSetting
{
    /// <remarks>PrintAccess関連クラス</remarks>
    public class PrintAccessKey
    {
    }
}
