/*
 * Finds an address dictionary file and an address DLL on the machine, loads the DLL by reflection
 * and keeps method handles for its operations. The constructor does all of this work. It looks for
 * the dictionary in the 32-bit system folder and records the file's last-write time. It then
 * searches an ordered list of folders for the DLL: the application folder first, then the install
 * folder that GetProgramYubin7Path reads from the registry, or a fixed fallback. Finally it
 * creates the library instance and points its DictionaryPath at the dictionary's folder. ExistDll
 * reports whether both files were found, and Dispose releases the instance.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Norroto.Elriza.Logger;
using Norroto.Yubin7OfflineUpdater.Smartcat.Utility;

namespace Norroto.Yubin7OfflineUpdater.Smartcat.Manager
{
    /// <summary>
    /// Yubin7と連携するメソッドを提供するクラス
    /// </summary>
    public class Yubin7Manager : IDisposable
    {
        /// <summary>
        /// Fallback DLL folders, used only when the registry lookup gives no install folder. The
        /// operating system's bitness picks between them.
        /// </summary>
        private const string Yubin7PathX64 = @"C:\Program Files (x86)\Yubin7V2\Yu7V25\Bin";
        private const string Yubin7PathX86 = @"C:\Program Files\Yubin7V2\Yu7V25\Bin\x86";

        private const string AdvZipDll = "Yubin7.AdvZip.dll";
        private const string AdvZipDic = "AdvZip.dic";

        #region IDisposable Support

        // 重複するコールを検知するために使用します。
        private bool disposedValue = false;
        /// <summary>
        /// True only when both the dictionary and the DLL were found. The constructor sets it from
        /// the dictionary search and clears it again if the DLL is missing.
        /// </summary>
        private bool vExistYubin7 = false;
        /// <summary>
        /// Stays null when no dictionary is found. It is still set when the dictionary exists but
        /// the DLL is later not found.
        /// </summary>
        private string _DicUpdDateTime;

        // AdvZip用のDLL
        private IDisposable yubin7Lib;
        /// <summary>
        /// Handles for members of the loaded library, resolved once in the constructor. They stay
        /// null when the library is not loaded, and GetMethod leaves one null when no member
        /// matches the requested signature.
        /// </summary>
        private MethodInfo mtdYubin7;
        private MethodInfo mtdYubin7JisCode;
        private MethodInfo mtdGetZipAddress;
        private MethodInfo mtdGetZipAddress2;
        private MethodInfo mtdGetZipAddressCmp;
        private MethodInfo mtdGetAllAddress;
        private MethodInfo mtdGetIncAddress;
        private MethodInfo mtdSeparateAddress;
        private MethodInfo mtdGetCmpCode;

        /// <summary>
        /// Yubin7関連オブジェクトの初期化を行う
        /// </summary>
        public Yubin7Manager()
        {
            // 辞書フォルダの取得
            string strDictPath = SearchFile(
                                    new System.Collections.Generic.List<string>()
                                    {
                                        Environment.GetFolderPath(Environment.SpecialFolder.SystemX86)
                                    },
                                    AdvZipDic);
            vExistYubin7 = !string.IsNullOrEmpty(strDictPath);

            // Logged whether or not the file was found; a missing file shows up as an empty path.
            LogWriterUtility.LogLineInfo($"Yubin7辞書: {strDictPath}");

            if (vExistYubin7)
            {
                // The '/' in the format string is the current culture's date separator, so the
                // text follows that culture.
                _DicUpdDateTime = System.IO.File.GetLastWriteTime(strDictPath).ToString("yyyy/MM/dd HH:mm:ss");

                // Yubin7のDLL格納フォルダを取得
                var dllDirList = new System.Collections.Generic.List<string>()
                                    {
                                        System.Windows.Forms.Application.StartupPath
                                    };
                string strInstallPath = GetProgramYubin7Path();

                // An empty result means the registry lookup failed or found nothing. The fixed
                // folder then becomes the second place to look.
                if (string.IsNullOrEmpty(strInstallPath))
                {
                    if (Environment.Is64BitOperatingSystem)
                        dllDirList.Add(Yubin7PathX64);
                    else
                        dllDirList.Add(Yubin7PathX86);
                }
                else
                {
                    dllDirList.Add(strInstallPath);
                }

                // Search order matters here: a DLL next to the executable is used in preference to
                // the installed one.
                string strDllPath = SearchFile(dllDirList, AdvZipDll);

                LogWriterUtility.LogLineInfo($"Yubin7DLL: {strDllPath}");

                // The dictionary alone is not enough. Without the DLL the manager reports no
                // library, although DicUpdDateTime keeps its value.
                if (string.IsNullOrEmpty(strDllPath))
                {
                    vExistYubin7 = false;
                    return;
                }

                // Yubin7用インスタンスの初期化
                var asm = System.Reflection.Assembly.LoadFrom(strDllPath);

                // The instance is created by its full type name and cast to IDisposable so Dispose
                // can release it. Nothing here catches exceptions, so a failure to load, create or
                // cast reaches the caller of the constructor.
                yubin7Lib = (IDisposable)asm.CreateInstance("AdvanceSoftware.Yubin7.AdvZip.AdvZip");
                var type = yubin7Lib.GetType();

                // 関数のGET
                mtdYubin7 = type.GetMethod("Yubin7", new Type[] { typeof(string), typeof(string).MakeByRefType(), typeof(string).MakeByRefType() });
                mtdYubin7JisCode = type.GetMethod("Yubin7JisCode");
                mtdGetZipAddress = type.GetMethod("GetZipAddress", new Type[] { typeof(bool), typeof(string), typeof(string).MakeByRefType(), typeof(string).MakeByRefType(), typeof(string).MakeByRefType(), typeof(string).MakeByRefType(), typeof(string).MakeByRefType(), typeof(string).MakeByRefType(), typeof(string).MakeByRefType() });
                // Same name as mtdGetZipAddress but with fourteen parameters instead of nine, so
                // each field binds a different overload.
                mtdGetZipAddress2 = type.GetMethod("GetZipAddress", new Type[] { typeof(bool), typeof(string), typeof(string).MakeByRefType(), typeof(string).MakeByRefType(), typeof(string).MakeByRefType(), typeof(string).MakeByRefType(), typeof(string).MakeByRefType(), typeof(string).MakeByRefType(), typeof(string).MakeByRefType(), typeof(string).MakeByRefType(), typeof(string).MakeByRefType(), typeof(string).MakeByRefType(), typeof(string).MakeByRefType(), typeof(string).MakeByRefType() });
                mtdGetZipAddressCmp = type.GetMethod("GetZipAddressCmp", new Type[] { typeof(bool), typeof(string), typeof(string).MakeByRefType(), typeof(string).MakeByRefType(), typeof(string).MakeByRefType(), typeof(string).MakeByRefType(), typeof(string).MakeByRefType(), typeof(string).MakeByRefType(), typeof(string).MakeByRefType(), typeof(string).MakeByRefType() });
                mtdGetAllAddress = type.GetMethod("GetAllAddress");
                mtdGetIncAddress = type.GetMethod("GetIncAddress", new Type[] { typeof(bool), typeof(string), typeof(string).MakeByRefType(), typeof(string).MakeByRefType(), typeof(string).MakeByRefType(), typeof(string).MakeByRefType(), typeof(string).MakeByRefType() });
                mtdSeparateAddress = type.GetMethod("SeparateAddress");
                mtdGetCmpCode = type.GetMethod("GetCmpCode", new Type[] { typeof(bool), typeof(string), typeof(string), typeof(int), typeof(string).MakeByRefType(), typeof(string).MakeByRefType(), typeof(string).MakeByRefType(), typeof(string).MakeByRefType(), typeof(string).MakeByRefType(), typeof(string).MakeByRefType(), typeof(string).MakeByRefType(), typeof(string).MakeByRefType(), typeof(string).MakeByRefType() });

                string strDictDir = System.IO.Path.GetDirectoryName(strDictPath);
                // The library receives the folder that holds the dictionary, not the file path,
                // through its DictionaryPath property.
                type.InvokeMember("DictionaryPath", System.Reflection.BindingFlags.SetProperty, null, yubin7Lib, new Object[] { strDictDir });
            }
        }

        /// <summary>
        /// ファイルを検索する
        /// </summary>
        /// <param name="dirList">検索対象のフォルダ</param>
        /// <param name="fileName">検索ファイル名</param>
        private string SearchFile(System.Collections.Generic.List<string> dirList, string fileName)
        {
            // Returns the first folder, in list order, that contains the file. Returns null when
            // no folder does, including when the list is empty.
            foreach (var strDir in dirList)
            {
                var path = System.IO.Path.Combine(strDir, fileName);
                if (System.IO.File.Exists(path))
                {
                    return path;
                }
            }

            return null;
        }

        protected virtual void Dispose(bool disposing)
        {
            // This guard makes repeated Dispose calls release the library only once. The flag is
            // set even when disposing is false.
            if (!this.disposedValue)
            {
                if (disposing)
                {
                    this.mtdYubin7 = null;
                    this.mtdYubin7JisCode = null;
                    this.mtdGetZipAddress = null;
                    this.mtdGetZipAddress2 = null;
                    this.mtdGetZipAddressCmp = null;
                    this.mtdGetAllAddress = null;
                    this.mtdGetIncAddress = null;
                    this.mtdSeparateAddress = null;
                    this.mtdGetCmpCode = null;

                    if (this.yubin7Lib != null)
                    {
                        this.yubin7Lib.Dispose();
                    }
                }
            }
            this.disposedValue = true;
        }

        public void Dispose()
        {
            Dispose(true);
        }

        /// <summary>
        /// YubinDLLの存在を返す
        /// </summary>
        public bool ExistDll
        {
            get
            {
                return vExistYubin7;
            }
        }

        /// <summary>
        /// Yubin7辞書の最終更新日時を返す
        /// </summary>
        public string DicUpdDateTime
        {
            get
            {
                return this._DicUpdDateTime;
            }
        }
        #endregion

        #region Yubin7EXEのバージョン・2次漢字辞書のバージョン取得
        /// <summary>
        /// Yubin7EXEのインストール先を取得する。
        /// </summary>
        private string GetProgramYubin7Path()
        {
            // Returns the Bin folder of the newest installed version folder, or an empty string on
            // any failure.
            string retPath = "";
            try
            {
                string regPath;

                // On a 64-bit OS the 32-bit registry view is read through its WOW6432Node path.
                if (Environment.Is64BitOperatingSystem)
                    regPath = @"SOFTWARE\WOW6432Node\Advance\Yubin7V2";
                else
                    regPath = @"SOFTWARE\Advance\Yubin7V2";
                
                // If the key or the InstallDir value is missing, the null dereference throws, and
                // the catch below returns an empty string.
                retPath = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(regPath, false).GetValue("InstallDir").ToString();

                if (!string.IsNullOrEmpty(retPath))
                {
                    //--- Yubin7のインストール先カレントを取得
                    var directories = new System.IO.DirectoryInfo(retPath).GetDirectories("Yu7V*", SearchOption.AllDirectories);

                    // Version folders matching Yu7V* are searched at any depth, and the folder
                    // with the greatest ordinal name wins. For example, Yu7V24 and Yu7V25 give
                    // Yu7V25.
                    string strRetYubVer = "";
                    foreach (var dir in directories)
                    {
                        if (string.CompareOrdinal(dir.Name, strRetYubVer) > 0)
                        {
                            strRetYubVer = dir.Name;
                        }
                    }

                    // Bitness again picks the Bin or Bin\x86 subfolder under the chosen version
                    // folder.
                    if (Environment.Is64BitOperatingSystem)
                        retPath = retPath + @"\" + strRetYubVer + @"\Bin";
                    else
                        retPath = retPath + @"\" + strRetYubVer + @"\Bin\x86";
                }
            }
            catch (Exception ex)
            {
                LogWriterUtility.LogError(LogMessageUtility.GetBaseExceptionInfo(ex));
                LogWriterUtility.LogInfo("インストール先を取得することができませんでした。");

                // Failures are logged, not rethrown. The constructor then falls back to the fixed
                // folders.
                retPath = "";
            }

            return retPath;
        }
        #endregion
    }
}
