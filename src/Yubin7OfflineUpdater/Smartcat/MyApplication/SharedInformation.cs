/*
 * Holds application-wide settings and derives the folder and file paths the program uses. Most
 * paths start from GetAppDataRoot. It returns PathUserSetting when that is set, and otherwise a
 * fixed folder under the local application data path. GetAppDataRoot2 makes the same choice but
 * switches to another folder in ExSPS mode. The constructor starts every string field as an empty
 * string and sets the two mode flags from the executable's file name.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Norroto.ElriZa.Core.MyApplication;
using Norroto.ElriZa.Core.Utility;
using Norroto.Yubin7OfflineUpdater.Smartcat.Errors;

namespace Norroto.Yubin7OfflineUpdater.Smartcat.MyApplication
{
    /// <summary>
    /// スリップ伝票出力システムの共有情報クラス
    /// </summary>
    public class SharedInformation : SharedInformationBase
    {
        #region 定数宣言
        /// <summary>
        /// アプリケーションデータ(共通)フォルダ
        /// </summary>
        public const string APP_DATA_COMPANY = @"\YamatoSystem";
        /// <summary>
        /// アプリケーションデータ(1系)フォルダ
        /// </summary>
        public const string APP_DATA_SYSTEM1 = @"\SlipPrintSystem";
        /// <summary>
        /// アプリケーションデータ(2系)フォルダ
        /// </summary>
        public const string APP_DATA_SYSTEM2 = @"\SmartCat2";

        /// <summary>
        /// GetAppDataRoot2 uses this folder instead of APP_DATA_SYSTEM2 when IsExSps is true.
        /// </summary>
        public const string APP_DATA_SYSTEM_EX = @"\ExSPS";

        /// <summary>
        /// ユーザ設定ファイルフォルダ
        /// </summary>
        public const string APP_DATA_USER_SETTING = @"\UserSetting";

        /// <summary>
        /// ユーザ設定ファイルパス
        /// </summary>
        public const string USER_SETTING_DIR  = @"\YamatoSystem\SmartCat2\UserSetting";

        /// <summary>
        /// CSV取込作業用ディレクトリ
        /// </summary>
        public const string APP_CSV_WORK_DIR = @"\CsvWork";

        /// <summary>
        /// CSV取込作業用ファイル
        /// </summary>
        public const string APP_CSV_WORK_FILE = @"Import_CsvWork.csv";
        /// <summary>
        /// バーコード面付画像を一時的に保存するディレクトリ
        /// </summary>
        public const string BARCODE_IMAGE_WORK_DIR = @"\BarCodeImage";
        /// <summary>
        /// マスターパック画像を一時的に保存するディレクトリ
        /// </summary>
        public const string MASTERPACK_WORK_DIR = @"\MasterPack";
        /// <summary>
        /// アプリケーション構成定義ファイル
        /// </summary>
        public const string APP_CONFIG_FILE = "SmartCat.Config.xml";

        #endregion

        #region ローカル変数
        /// <summary>
        /// Stored here and also handed to the base class by the MyExHandler setter, so both refer
        /// to the same handler.
        /// </summary>
        private ExceptionHandlerEx _myExHandler;
        private string _pathUserSetting;

        /// <summary>
        /// Plain value holders with no validation. The constructor starts each one as an empty
        /// string, so a getter returns null only after null is assigned.
        /// </summary>
        private string _dbUserName;
        private string _dbPassWord;
        private string _dbName;
        private string _dbUserName_Nomal;
        private string _dbAddress;
        private string _dbPort;

        private string _applicationFolderPath;

        /// <summary>
        /// スリップ発行作業場モードフラグ
        /// </summary>
        private bool _isSpMode;

        /// <summary>
        /// ExSPSモードフラグ
        /// </summary>
        private bool _isExSps;

        private string _activationMode;
        /// <summary>
        /// コマンドライン引数
        /// </summary>
        private Dictionary<string, string> _cmdLineArgs;
        #endregion
        #region プロパティ
        /// <summary>
        /// エラーハンドラオブジェクト
        /// </summary>
        public ExceptionHandlerEx MyExHandler
        {
            get { return _myExHandler; }
            set
            {
                _myExHandler = value;
                base.MyExHandler = value;
            }
        }
        /// <summary>
        /// ユーザ設定格納ルートパス取得
        /// </summary>
        public string PathUserSetting
        {
            get { return _pathUserSetting; }
            // Trailing backslashes are removed so that joined paths get exactly one separator. For
            // example, D:\Data\ becomes D:\Data, and GetUserSettingPath then gives
            // D:\Data\UserSetting. The value must not be null, because TrimEnd is called on it.
            set { _pathUserSetting = value.TrimEnd('\\'); }
        }

        /// <summary>
        /// アプリデータ格納ルートパス(電報客組織毎に格納先が違う形に)を取得
        /// </summary>
        public override string GetAppDataRoot()
        {
            string Retn;

            // An empty PathUserSetting, which is the constructor's default, selects the fixed
            // folder.
            if (string.IsNullOrEmpty(PathUserSetting) == true)
            {
                Retn = SharedApplication.GetSpFolderLocalApplicationData() + @"\YamatoSystem\SmartCat2";
            }
            else
            {
                Retn = PathUserSetting;
            }

            return Retn;
        }
        /// <summary>
        /// スリップシステム1用のアプリデータ格納ルートパスを取得
        /// </summary>
        public string GetAppDataRoot1()
        {
            // Ignores PathUserSetting and both mode flags; the result is always under the local
            // application data path.
            return SharedApplication.GetSpFolderLocalApplicationData() + APP_DATA_COMPANY + APP_DATA_SYSTEM1;
        }
        /// <summary>
        /// スリップシステム2用のアプリデータ格納ルートパスを取得
        /// </summary>
        public string GetAppDataRoot2()
        {
            string Retn;

            if (string.IsNullOrEmpty(PathUserSetting) == true)
            {
                // Only the ExSPS flag changes the folder here. When it is false, the result is the
                // same folder as GetAppDataRoot's default.
                if (this.IsExSps)
                {
                    Retn = SharedApplication.GetSpFolderLocalApplicationData() + APP_DATA_COMPANY + APP_DATA_SYSTEM_EX;
                }
                else
                {
                    Retn = SharedApplication.GetSpFolderLocalApplicationData() + APP_DATA_COMPANY + APP_DATA_SYSTEM2;
                } 
            }
            else
            {
                Retn = PathUserSetting;
            }

            return Retn;
        }
        
        /// <summary>
        /// ユーザ設定ファイル格納パスを取得
        /// </summary>
        public override string GetUserSettingPath()
        {
            return GetAppDataRoot() + APP_DATA_USER_SETTING;
        }
        /// <summary>
        /// アプリケーション定義パス取得
        /// </summary>
        public virtual string GetAppConfigFilePath()
        {
            // Built from the application's base directory rather than the app-data root, so
            // PathUserSetting has no effect on it.
            return AppDomain.CurrentDomain.BaseDirectory + APP_CONFIG_FILE;
        }

        public string DbUserName
        {
            get { return _dbUserName; }
            set { _dbUserName = value; }
        }
        public string DbPassWord
        {
            get { return _dbPassWord; }
            set { _dbPassWord = value; }
        }
        public string DbName
        {
            get { return _dbName; }
            set { _dbName = value; }
        }
        public string DbUserName_Nomal
        {
            get { return _dbUserName_Nomal; }
            set { _dbUserName_Nomal = value; }
        }
        public string DbAddress
        {
            get { return _dbAddress; }
            set { _dbAddress = value; }
        }
        public string DbPort
        {
            get { return _dbPort; }
            set { _dbPort = value; }
        }
        /// <summary>
        /// アプリケーションの現在位置プロパティ
        /// </summary>
        public string ApplicationFolderPath
        {
            set { _applicationFolderPath = value; }
            get { return _applicationFolderPath; }
        }

        /// <summary>
        /// CSV取込用作業ファイルのパス取得
        /// </summary>
        public string GetCsvImpWorkFilePath()
        {
            // For example, with a root of D:\Data this gives D:\Data\CsvWork\Import_CsvWork.csv.
            return GetAppDataRoot() + APP_CSV_WORK_DIR + @"\" + APP_CSV_WORK_FILE;
        }
        /// <summary>
        /// バーコード面付画像を一時的に保存するディレクトリパスを取得
        /// </summary>
        public string GetBarcodeImageWorkDirPath()
        {
            // The result ends with a separator, so callers append only a file name; the same holds
            // for GetMasterPackWorkDirPath.
            return GetAppDataRoot() + BARCODE_IMAGE_WORK_DIR + @"\";
        }
        /// <summary>
        /// マスターパック画像を一時的に保存するディレクトリパスを取得
        /// </summary>
        public string GetMasterPackWorkDirPath()
        {
            return GetAppDataRoot() + MASTERPACK_WORK_DIR + @"\";
        }
        
        /// <summary>
        /// スリップ発行作業場モードかどうか
        /// </summary>
        public bool IsSpMode
        {
            // Read-only from outside the class; only the constructor sets it.
            get { return _isSpMode; }
        }

        public bool IsExSps
        {
            get { return _isExSps; }
        }

        /// <summary>
        /// アクティベーションモード
        /// </summary>
        public string ActivationMode
        {
            get { return _activationMode; }
            set { _activationMode = value; }
        }
        /// <summary>
        /// コマンドライン引数
        /// </summary>
        public Dictionary<string, string> CmdLineArgs
        {
            get { return _cmdLineArgs; }
            set { _cmdLineArgs = value; }
        }
        #endregion

        /// <summary>
        /// スリップ伝票出力共有情報クラスのデフォルトのインスタンスを作成する
        /// </summary>
        public SharedInformation()
            : base()
        {
            this._myExHandler = null;
            this._pathUserSetting = "";

            this._dbUserName = "";
            this._dbPassWord = "";
            this._dbName = "";
            this._dbUserName_Nomal = "";
            this._dbAddress = "";
            this._dbPort = "";

            this._applicationFolderPath = "";

            //スリップ発行作業場フラグ
            _isSpMode = false;

            this._isExSps = false;

            this._activationMode = "";

            //コマンドライン引数
            this._cmdLineArgs = new Dictionary<string, string>();

            //スリップ発行作業場フラグ取得
            if (Application.ExecutablePath.ToLower().EndsWith("sp.exe"))
            {
                // A case-insensitive suffix test on the executable path. A name such as AppSP.exe
                // sets SP mode.
                _isSpMode = true;
            }
            else
            {
                _isSpMode = false;
            }

            // Checked separately from the SP test. A name such as AppEx.exe sets ExSPS mode, which
            // GetAppDataRoot2 reads.
            if (Application.ExecutablePath.ToLower().EndsWith("ex.exe"))
            {
                _isExSps = true;
            }
            else
            {
                _isExSps = false;
            }
        }
    }
}
