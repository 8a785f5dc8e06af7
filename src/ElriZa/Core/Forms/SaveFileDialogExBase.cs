/*
 * Wraps a SaveFileDialog in a designer component that links it to a Label or TextBox and can keep
 * the last chosen path in an XML file. ShowDialog fills the dialog's directory and file name from
 * the linked control's text and shows the dialog. On OK it writes FileName back to the control
 * and, if asked, calls SaveFileSetting. SaveFileSetting and ReadFileSetting both find the file
 * through MyFPathFullPath: the folder picked by FilePathSaveDirMode and FilePathSaveDir, joined
 * with a name built from the prefix, the access key and the linked control's name. Both first
 * check the folder with ExistsPrintSettingSaveDir, which shows an error box when it is missing; no
 * folder is created here. Resolving the folder also resets the process current directory to the
 * startup path.
 */
using Norroto.ElriZa.Core.Entity;
using Norroto.ElriZa.Core.Utility;

using System.Drawing;
using System.Windows.Forms;


namespace Norroto.ElriZa.Core.Forms
{
    /// <summary>
    /// ファイル指定ダイアログコントロールベースクラス
    /// 
    /// SaveFileDialogに対し、下記の機能を追加
    ///  [１] 呼び出し前は指定、終了時には選択されたファイル名をTextboxに設定
    ///  [２] 終了時はファイル名を保存 → 次回使用時は当該ファイル使用
    /// 　　　 [ 設定情報 ]保存ディレクトリ：FilePathSaveDirMode、FilePathSaveDirで指定
    /// 　　　 　　　　　　保存ファイル名：[ FilePathSaveFilePf ][ FilePathAccessKey ][ FilePathLinkControl名 ].xml
    /// </summary>
    [ToolboxBitmap(typeof(SaveFileDialog))]
    public class SaveFileDialogExBase : System.ComponentModel.Component
    {
        #region "列挙体"

        /// <summary>
        /// FilePathSaveDirModeの設定列挙体
        /// </summary>
        public enum FilePathSaveDirModeList
        {
            /// <summary>
            /// How MyFPathDirPath picks the base folder. Normal uses FilePathSaveDir on its own,
            /// resolved against the startup folder. ApplicationData and LocalApplicationData use
            /// the folders SharedApplication returns. MyProgram uses the startup path.
            /// </summary>
            Normal, ApplicationData, LocalApplicationData, MyProgram
        }

        #endregion


        #region "インスタンス変数"

        /// <summary>
        /// Created in the constructor and disposed in Dispose. It is exposed read-only with Content
        /// serialization, so the designer writes the dialog's own properties instead of replacing
        /// the instance.
        /// </summary>
        private SaveFileDialog _mySaveFileDialog;

        /// <summary>
        /// The setter allows only null, a Label or a TextBox here, including subclasses of those
        /// two.
        /// </summary>
        private Control _filePathLinkControl;
        private string _filePathAccessKey;
        private FilePathSaveDirModeList _filePathSaveDirMode;
        private string _filePathSaveDir;
        private string _filePathSaveFilePf;
        #endregion


        /// <summary>
        /// The defaults match the DefaultValue attributes: empty key, LocalApplicationData, empty
        /// folder and the "FPath" prefix.
        /// </summary>
        public SaveFileDialogExBase() : base()
        {
            _mySaveFileDialog = new SaveFileDialog();

            _filePathAccessKey = "";
            _filePathSaveDirMode = FilePathSaveDirModeList.LocalApplicationData;
            _filePathSaveDir = "";
            _filePathSaveFilePf = "FPath";

            return;
        }
        /// <summary>
        /// Adding the component to the container means disposing the container also disposes this
        /// component and its dialog.
        /// </summary>
        public SaveFileDialogExBase(System.ComponentModel.IContainer parentContainer) : this()
        {
            parentContainer.Add(this);

            return;
        }



        #region ===== 親から継承したもの =====================================
        /// <summary>
        /// Disposes the owned dialog but only drops the reference to the linked control, which
        /// belongs to the form. base.Dispose sits in finally, so it runs even if disposing the
        /// dialog throws.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing)
                {
                    if (_mySaveFileDialog != null) { _mySaveFileDialog.Dispose(); }
                    _filePathLinkControl = null;
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }
        #endregion

        #region "プロパティ"

        /// <summary>
        /// このコントロールが使用するセーブファイルダイアログコントロールを取得します。
        /// </summary>
        [System.ComponentModel.Browsable(true),
            System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content),
            System.ComponentModel.Description("使用するセーブファイルダイアログコントロールです。"),
            System.ComponentModel.Category("連携")]
        public SaveFileDialog MySaveFileDialog { get { return _mySaveFileDialog; } }


        /// <summary>
        /// ファイルパスの表示、入力に指定されているコントロールを取得設定します。
        /// </summary>
        [System.ComponentModel.Browsable(true),
            System.ComponentModel.DefaultValue(typeof(Control), "Nothing"),
            System.ComponentModel.Description("ファイルパスの表示、入力に指定されているコントロールを設定します。現在は、TextBox、Labelのみ選択可能です。"),
            System.ComponentModel.Category("連携")]
        public Control FilePathLinkControl
        {
            get { return _filePathLinkControl; }
            set
            {
                if (value == null)
                {
                    _filePathLinkControl = null;
                }
                else
                {
                    var v = value as Label;
                    var v2 = value as TextBox;

                    // The as casts accept a Label or TextBox and any class derived from them.
                    if (v != null || v2 != null)
                    {
                        _filePathLinkControl = value;
                    }
                    else
                    {
                        // Any other control type gets a warning box and no exception. The previous
                        // link stays in place, so code that sets this property gets no other
                        // signal.
                        MessageBox.Show("このプロパティには、ラベル、テキストボックスしか設定できません。",
                            "確認", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
            }
        }


        /// <summary>
        /// ファイルパスの保存情報へのアクセスキーを取得設定します。
        /// </summary>
        [System.ComponentModel.Browsable(true),
        System.ComponentModel.DefaultValue(""),
        System.ComponentModel.Description("ファイルパスの保存情報へのアクセスキーを設定します。この文字列を使用してファイルパス情報の保存、読込を行います。"),
            System.ComponentModel.Category("Extend - 保存設定")]
        public string FilePathAccessKey { get { return _filePathAccessKey; } set { _filePathAccessKey = value; } }

        /// <summary>
        /// ファイルパス保存先フォルダのモードを取得設定します。
        /// </summary>
        [System.ComponentModel.Browsable(true),
        System.ComponentModel.DefaultValue(typeof(FilePathSaveDirModeList), "LocalApplicationData"),
        System.ComponentModel.Description("ファイルパス保存先フォルダのモードを設定します。ここで...UserName\\Local Settings\\Application Dataなどを保存先として指定できます。"),
            System.ComponentModel.Category("Extend - 保存設定")]
        public virtual FilePathSaveDirModeList FilePathSaveDirMode { get { return _filePathSaveDirMode; } set { _filePathSaveDirMode = value; } }

        /// <summary>
        /// ファイルパスの保存先フォルダのパスを取得設定します。
        /// </summary>
        [System.ComponentModel.Browsable(true),
            System.ComponentModel.DefaultValue(""),
            System.ComponentModel.Description("ファイルパスの保存先フォルダのパス(ファイル名含まず)を設定します。相対パスでの設定も可能です。Ex.[ .\\Sample ]と指定するとカレント直下のSampleフォルダが保存先となります。"),
            System.ComponentModel.Category("Extend - 保存設定")]
        public virtual string FilePathSaveDir { get { return _filePathSaveDir; } set { _filePathSaveDir = value; } }

        /// <summary>
        /// ファイルパスの保存先ファイル名のプリフィックスを取得設定します。
        /// </summary>
        [System.ComponentModel.Browsable(true),
        System.ComponentModel.DefaultValue("FPath"),
        System.ComponentModel.Description("ファイルパスの保存先ファイル名のプリフィックスを指定します。実際に保存されるファイル名は、[ FilePathSaveFilePf ]プロパティ + [ FilePathAccessKey ]プロパティ + [ FilePathLinkControl.Name ]プロパティ + [ .xml ]です。"),
            System.ComponentModel.Category("Extend - 保存設定")]
        public string FilePathSaveFilePf { get { return _filePathSaveFilePf; } set { _filePathSaveFilePf = value; } }
        #endregion
        
        #region "メソッド"

        /// <summary>
        /// ファイルパスをXMLファイルに保存するメソッド
        /// </summary>
        public void SaveFileSetting()
        {
            if (ExistsPrintSettingSaveDir())
            {
                var fpath = new OpenFileDialogSaveEntity();

                // The linked control's text wins, so text the user edited after the dialog closed
                // is what gets stored. Without a link, the dialog's last FileName is stored.
                if (_filePathLinkControl != null)
                    fpath.FilePath = _filePathLinkControl.Text;
                else
                    fpath.FilePath = MySaveFileDialog.FileName;
                    
                SharedIO.XmlSerialize(MyFPathFullPath(), typeof(OpenFileDialogSaveEntity), fpath);
            }

            return;
        }

        /// <summary>
        /// ファイルパスをXMLファイルから取得するメソッド
        /// </summary>
        public void ReadFileSetting()
        {
            if (ExistsPrintSettingSaveDir())
            {
                // MyFPathFullPath runs again on each call here, and each run resolves the folder
                // and resets the current directory again.
                if (System.IO.File.Exists(MyFPathFullPath()))
                {
                    var fpath = (OpenFileDialogSaveEntity)SharedIO.XmlDeSerialize(
                        MyFPathFullPath(), typeof(OpenFileDialogSaveEntity));

                    // With no linked control, the value read from the file is dropped. The
                    // dialog's FileName is not restored from it.
                    if (_filePathLinkControl != null)
                        _filePathLinkControl.Text = (string)fpath.FilePath;
                }
                else
                {
                    // A missing settings file clears the linked control, so no earlier text is
                    // left behind.
                    if (_filePathLinkControl != null)
                        _filePathLinkControl.Text = "";
                }
            }

            return;
        }


        /// <summary>
        /// ダイアログを表示します。
        /// </summary>
        /// <param name="isSave">パラメータファイルの保存を行うか。</param>
        public DialogResult ShowDialog(bool isSave)
        {
            return ShowDialog(isSave, (IWin32Window)null);
        }
        /// <summary>
        /// ダイアログを表示します。
        /// </summary>
        /// <param name="isSave">パラメータファイルの保存を行うか。</param>
        /// <param name="owner">ダイアログボックスを所有するコントロールのハンドル。 nullやnullへの参照（Visual Basicではなし）はすべての最上位ウィンドウをオーナーとして持つ既定のウィンドウとなる。</param>
        public DialogResult ShowDialog(bool isSave, IWin32Window owner)
        {
            // Cleared on every call so an earlier directory does not carry over. FileName keeps
            // its last value unless the linked control supplies one.
            MySaveFileDialog.InitialDirectory = "";

            if (_filePathLinkControl != null)
            {
                if (_filePathLinkControl.Text.Length > 0)
                {
                    // Splits the linked text: "C:\\data\\out.csv" gives InitialDirectory
                    // "C:\\data" and FileName "out.csv". If the text is not a valid path, the
                    // split throws, the exception is swallowed and the dialog still opens.
                    try
                    {
                        MySaveFileDialog.InitialDirectory = System.IO.Path.GetDirectoryName(_filePathLinkControl.Text);
                        MySaveFileDialog.FileName = System.IO.Path.GetFileName(_filePathLinkControl.Text);
                    }
                    catch (System.Exception)
                    {
                    }
                }
            }

            DialogResult result;

            // A null owner goes to the parameterless ShowDialog, as the single-argument overload
            // relies on.
            if (owner == null)
            {
                result = MySaveFileDialog.ShowDialog();
            }
            else
            {
                result = MySaveFileDialog.ShowDialog(owner);
            }

            // Cancel or any other result leaves the linked control and the saved file untouched.
            if (result == DialogResult.OK)
            {
                if (_filePathLinkControl != null)
                {
                    _filePathLinkControl.Text = MySaveFileDialog.FileName;
                }
                
                // This runs after the linked control is updated, so SaveFileSetting, which prefers
                // the control's text, stores the path just chosen.
                if (isSave == true && result == DialogResult.OK)
                {
                    SaveFileSetting();
                }
            }

            return result;
        }
        #endregion
        #region "privateメソッド"

        /// <summary>
        /// 設定ファイルのディレクトリパスを取得します。
        /// </summary>
        private string MyFPathDirPath()
        {
            string p = "";

            // This sets the current directory for the whole process. It makes a relative
            // FilePathSaveDir such as ".\\Sample" resolve under the startup folder, and it also
            // affects every other relative path used in the process.
            System.Environment.CurrentDirectory = Application.StartupPath;
            
            switch (_filePathSaveDirMode)
            {
                // Example: with startup folder "C:\\App", ".\\Sample" resolves to
                // "C:\\App\\Sample", and an empty value resolves to "C:\\App".
                case FilePathSaveDirModeList.Normal:
                    // In Normal mode FilePathSaveDir is the whole path; empty is the startup folder set above.
                    return System.IO.Path.GetFullPath(string.IsNullOrEmpty(FilePathSaveDir) ? "." : FilePathSaveDir);
                case FilePathSaveDirModeList.ApplicationData:
                    p = SharedApplication.GetSpFolderApplicationData();
                    break;
                case FilePathSaveDirModeList.LocalApplicationData:
                    p = SharedApplication.GetSpFolderLocalApplicationData();
                    break;
                case FilePathSaveDirModeList.MyProgram:
                    p = Application.StartupPath;
                    break;
            }
            
            return System.IO.Path.GetFullPath(p + "\\" + FilePathSaveDir);            
        }
        /// <summary>
        /// ファイルフルパスを取得します。
        /// </summary>
        private string MyFPathFullPath()
        {
            return MyFPathDirPath() + "\\" + MyFPathFileName();
        }
        /// <summary>
        /// ファイル名を取得します。
        /// </summary>
        private string MyFPathFileName()
        {
            // Example: prefix "FPath", key "Export", control "txtOut" gives
            // "FPathExporttxtOut.xml". With no link and no key the name is "FPath.xml", so
            // components with the same prefix and key but no linked control share one file.
            return FilePathSaveFilePf + FilePathAccessKey + (_filePathLinkControl == null ? "" : _filePathLinkControl.Name) + ".xml";
        }
        /// <summary>
        /// 設定ファイルのディレクトリがあるか確認します。
        /// </summary>
        private bool ExistsPrintSettingSaveDir()
        {
            // When the folder is missing, this shows an error box naming the resolved path and
            // returns false, and the caller skips its work.
            if (MyFPathDirPath() != "")
            {
                if (!System.IO.Directory.Exists(MyFPathDirPath()))
                {
                    var sb = new System.Text.StringBuilder();

                    sb.Append("ファイルパス等の設定保存先が見つかりません。").Append("\r\n");
                    sb.Append("保存先のパスが正しいか確認してください。").Append("\r\n");
                    sb.Append("\r\n");
                    sb.Append("保存先のパス：").Append(MyFPathDirPath());

                    MessageBox.Show(sb.ToString(), "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);

                    return false;
                }
            }

            return true;
        }


        #endregion
    }
}
