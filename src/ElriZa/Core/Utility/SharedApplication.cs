/*
 * Static helpers that report the running application's version, from assembly information or from
 * the ClickOnce deployment, and resolve standard per-user and machine folder paths through
 * Environment.GetFolderPath. The methods share no state and need no call order; each is a direct
 * lookup.
 */
namespace Norroto.ElriZa.Core.Utility
{
    public class SharedApplication
    {


        // 現在のアプリケーションのバージョンを取得する
        public static string GetVersionForAssembly()
        {
            return My.MyProject.Application.Info.Version.ToString();
        }


        // 現在のアプリケーションのバージョンを取得する(ClickOnce)
        //   ※ClickOnce展開以外では取得できません
        public static string GetVersionForClickOnce()
        {
            // CurrentDeployment throws InvalidOperationException when the application was not
            // deployed by ClickOnce, so the deployment flag is checked first.
            if (System.Deployment.Application.ApplicationDeployment.IsNetworkDeployed == false)
            {
                // An empty string marks a run outside ClickOnce, so callers can tell it apart from
                // a real version without catching exceptions.
                return "";
            }
            else
            {
                // This is the ClickOnce deployment version, which can differ from the assembly
                // version returned by GetVersionForAssembly.
                return System.Deployment.Application.ApplicationDeployment.CurrentDeployment.CurrentVersion.ToString();
            }
        }

        // ユーザのデスクトップを格納するフォルダ
        public static string GetSpFolderDesktopDirectory()
        {
            // GetFolderPath returns an empty string rather than throwing when the folder does not
            // exist on this machine or is not defined for the current user, and every GetSpFolder
            // method here passes that result through unchanged.
            return System.Environment.GetFolderPath(System.Environment.SpecialFolder.DesktopDirectory);
        }

        // ユーザの[マイドキュメント]を格納しているフォルダ
        public static string GetSpFolderPersonal()
        {
            return System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
        }

        // ユーザの[プログラム ファイル]を格納しているフォルダ
        public static string GetSpFolderProgramFiles()
        {
            // The ProgramFiles value follows the process bitness, so a 32-bit process on 64-bit
            // Windows gets the x86 program folder.
            return System.Environment.GetFolderPath(System.Environment.SpecialFolder.ProgramFiles);
        }

        // コンピュータのアプリケーションデータに使われる、すべてのユーザに共通のディレクトリ
        public static string GetSpFolderCommonApplicationData()
        {
            return System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData);
        }

        // アプリケーションが既定のユーザではなくローミング ユーザのアプリケーション データを格納するフォルダ
        public static string GetSpFolderApplicationData()
        {
            // ApplicationData roams with the user profile, while LocalApplicationData in the next
            // method stays on this machine; choose by whether the data should follow the user.
            return System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);
        }

        // アプリケーションが既定のローカル ユーザのアプリケーション データを格納するフォルダ
        public static string GetSpFolderLocalApplicationData()
        {
            return System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData);
        }

        // システムディレクトリ
        public static string GetSpFolderSystem()
        {
            return System.Environment.GetFolderPath(System.Environment.SpecialFolder.System);
        }

        // テンプレートフォルダ
        public static string GetSpFolderTemplates()
        {
            return System.Environment.GetFolderPath(System.Environment.SpecialFolder.Templates);
        }

        // ユーザのお気に入りフォルダ
        public static string GetSpFolderFavorites()
        {
            return System.Environment.GetFolderPath(System.Environment.SpecialFolder.Favorites);
        }

        // Internet Explorerの履歴に関する情報を格納するフォルダ
        public static string GetSpFolderHistory()
        {
            return System.Environment.GetFolderPath(System.Environment.SpecialFolder.History);
        }

        // Internet Explorerの一時ファイルを格納しているフォルダ
        public static string GetSpFolderInternetCache()
        {
            return System.Environment.GetFolderPath(System.Environment.SpecialFolder.InternetCache);
        }

        // Internet Explorerのcookiesを格納しているフォルダ
        public static string GetSpFolderCookies()
        {
            return System.Environment.GetFolderPath(System.Environment.SpecialFolder.Cookies);
        }

        // コンピュータの共通プログラムファイルフォルダ
        public static string GetSpFolderCommonProgramFiles()
        {
            return System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonProgramFiles);
        }

        // [スタートメニュー]ディレクトリ
        public static string GetSpFolderStartMenu()
        {
            return System.Environment.GetFolderPath(System.Environment.SpecialFolder.StartMenu);
        }

        // マニフェストファイルに対してSpecialFolder.StartMenuが UseSpecialFolder属性に指定されている場合、 [スタートメニュー]->[すべてのプログラム]ディレクトリ
        // それ以外の場合、ユーザの[スタートメニュー]にある[すべてのプログラム]
        public static string GetSpFolderPrograms()
        {
            return System.Environment.GetFolderPath(System.Environment.SpecialFolder.Programs);
        }

        // スタートアップディレクトリ
        public static string GetSpFolderStartup()
        {
            return System.Environment.GetFolderPath(System.Environment.SpecialFolder.Startup);
        }

        // 作業中ファイル
        public static string GetSpFolderRecent()
        {
            return System.Environment.GetFolderPath(System.Environment.SpecialFolder.Recent);
        }

        // 転送先
        public static string GetSpFolderSendTo()
        {
            return System.Environment.GetFolderPath(System.Environment.SpecialFolder.SendTo);
        }
    }
}
