/*
 * Holds objects shared across the application: up to three database managers and an exception
 * handler, all assigned from outside through settable properties and null until then. Derived
 * classes supply the application data root and the user settings path, and the control-values XML
 * path is built from the data root. Dispose disposes whichever database managers are set and
 * leaves the exception handler alone.
 */
using Norroto.ElriZa.Core.DataAccess;
using Norroto.ElriZa.Core.Errors;
using Norroto.ElriZa.Core.Forms;

using Norroto.ElriZa.Core.Utility;

namespace Norroto.ElriZa.Core.MyApplication
{

    /// <summary>
    /// アプリケーションで共用する情報を提供する抽象クラスです。
    /// </summary>
    public abstract class SharedInformationBase : System.IDisposable
    {
        // ***************************************************************)
        // 元情報部
        // ***************************************************************)
        // Databaseアクセスコンポーネント
        private AbstractDataBaseManager _myDatabase;
        /// <summary>
        /// The second and third managers are optional; Dispose skips any left null.
        /// </summary>
        private AbstractDataBaseManager _myDatabaseSecond;
        private AbstractDataBaseManager _myDatabaseThird;

        // ***************************************************************)
        // データ部
        // ***************************************************************)
        // 例外クラス
        private ExceptionHandler _myExHandler;

        // ***************************************************************)
        // データ取得部
        // ***************************************************************)
        // -------------------------------------------------------
        // 抽象メソッド：AppDataRoot設定取得処理
        // -------------------------------------------------------
        public abstract string GetAppDataRoot();
        // -------------------------------------------------------
        // 抽象メソッド：ユーザ設定用パス取得処理
        // -------------------------------------------------------
        public abstract string GetUserSettingPath();

        // ***************************************************************)
        // コンストラクト部
        // ***************************************************************)
        // 共用情報管理クラスへのアクセスを防止する
        protected SharedInformationBase()
        {
            // All references start null; nothing is created here.
            _myDatabase = null;
            _myDatabaseSecond = null;
            _myDatabaseThird = null;
            _myExHandler = null;
        }

        // ***************************************************************)
        // プロパティ部
        // ***************************************************************)
        public AbstractDataBaseManager MyDatabase
        {
            get
            {
                return _myDatabase;
            }
            set
            {
                _myDatabase = value;
            }
        }

        public AbstractDataBaseManager MyDatabaseSecond
        {
            get
            {
                return _myDatabaseSecond;
            }
            set
            {
                _myDatabaseSecond = value;
            }
        }

        public AbstractDataBaseManager MyDatabaseThird
        {
            get
            {
                return _myDatabaseThird;
            }
            set
            {
                _myDatabaseThird = value;
            }
        }

        public ExceptionHandler MyExHandler
        {
            get
            {
                return _myExHandler;
            }
            set
            {
                _myExHandler = value;
            }
        }

        /// <summary>
        /// Trailing backslashes are trimmed from the root before one is added, so a root of D:\App\
        /// or D:\App both yield D:\App\NorrotoWestCoreControlValues.xml.
        /// </summary>
        public string ControlValueManagementPath
        {
            get
            {
                return GetAppDataRoot().TrimEnd('\\') + "\\NorrotoWestCoreControlValues.xml";
            }
        }

        // ******************************
        // Disposeメソッド
        // ******************************
        public void Dispose()
        {
            // Each database manager is disposed only if set; the fields keep their references
            // afterward, and the exception handler is not disposed.
            if (_myDatabase != null)
            {
                _myDatabase.Dispose();
            }
            if (_myDatabaseSecond != null)
            {
                _myDatabaseSecond.Dispose();
            }
            if (_myDatabaseThird != null)
            {
                _myDatabaseThird.Dispose();
            }
        }
    }
}
