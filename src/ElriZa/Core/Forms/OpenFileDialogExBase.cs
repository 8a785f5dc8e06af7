/*
 * Wraps an OpenFileDialog in a designer component that can be linked to a Label or TextBox showing
 * the chosen path, and stores that path in a per-key settings file. ShowDialog fills the dialog's
 * folder and file name from the linked control's text, writes the chosen file name back to the
 * control, and can then call SaveFileSetting. ReadFileSetting puts the stored path back into the
 * control from the same file. MyFPathDirPath builds the file's folder from the save mode and
 * FilePathSaveDir, and MyFPathFileName builds its name from the prefix, access key and control
 * name. Saving and reading therefore find the same file only when these properties hold the same
 * values at both times.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using Microsoft.VisualBasic;
using System.Windows.Forms;
using Norroto.ElriZa.Core.Entity;
using Norroto.ElriZa.Core.Utility;

namespace Norroto.ElriZa.Core.Forms
{
    /// <summary>
    /// Shared.OpenFileDialogExBase
    ///   コモンダイアログに機能追加するコンポーネントです。
    ///
    /// [機能名および説明]
    ///   基底クラス : Windows.Forms.OpenFileDialog
    ///   追    加  : ファイルパス入力パネル（テキストボックス、ラベル）に
    ///                      現在のファイルパスの表示、読み込みパス文字列の設定
    ///
    ///                ファイルパス情報設定の保存読込
    /// </summary>
    [ToolboxBitmap(typeof(OpenFileDialog))]
    public class OpenFileDialogExBase : System.ComponentModel.Component
    {
        //OpenFileDialog
        OpenFileDialog _myOpenFileDialog;

        //ファイルパス表示、入力コントロール（TextBox,Label）
        Control _filePathLinkControl;

        //ファイルパスを一意とする為のアクセスキー
        string _filePathAccessKey;

        //パスの保存先モードを設定する
        FilePathSaveDirModeList _filePathSaveDirMode;

        //パスの保存先ディレクトリを設定する
        string _filePathSaveDir;

        //パス保存ファイル名定義
        string _filePathSaveFilePf;

        //生成
        public OpenFileDialogExBase()
            : base()
        {
            // The starting values match the DefaultValue attributes on the properties (empty key,
            // LocalApplicationData, empty folder, prefix "FPath"), so the designer treats
            // untouched properties as unchanged.
            _myOpenFileDialog = new OpenFileDialog();
            _filePathAccessKey = "";
            _filePathSaveDirMode = FilePathSaveDirModeList.LocalApplicationData;
            _filePathSaveDir = "";
            _filePathSaveFilePf = "FPath";
        }

        //生成
        public OpenFileDialogExBase(System.ComponentModel.IContainer container)
            : this()
        {
            // Adding the component to the container lets the container dispose it, and through
            // Dispose the inner dialog, when the container is disposed.
            container.Add(this);
        }

        //削除
        protected override void Dispose(bool disposing)
        {
            // base.Dispose runs in finally, so the component is still released if disposing the
            // inner dialog throws.
            try
            {
                if (disposing)
                {
                    if (!(_myOpenFileDialog == null))
                    {
                        _myOpenFileDialog.Dispose();
                    }
                    // The linked control is not created by this component, so the reference is
                    // only dropped and the control is not disposed.
                    _filePathLinkControl = null;
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }



        //内部的に使用するOpenFileDialog
        [System.ComponentModel.Browsable(true),
        System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
        System.ComponentModel.Description("使用するオープンファイルダイアログコントロールです。"),
        System.ComponentModel.Category("連携")]
        public OpenFileDialog MyOpenFileDialog
        {
            get
            {
                return _myOpenFileDialog;
            }
        }



        //ファイルパスの表示、入力コントロール
        [System.ComponentModel.Browsable(true),
        System.ComponentModel.DefaultValue(typeof(Control), "Nothing"),
        System.ComponentModel.Description("ファイルパスの表示、入力に指定されているコントロールを設定します。現在は、TextBox、Labelのみ選択可能です。"),
        System.ComponentModel.Category("連携")]
        public Control FilePathLinkControl
        {
            get
            {
                return _filePathLinkControl;
            }
            set
            {
                // Setting null unlinks the control. Saving then uses the dialog's FileName, and
                // the saved file name has no control-name part.
                if (value == null)
                {
                    _filePathLinkControl = null;
                }else if (value is Label |
                    value is TextBox)
                {
                    _filePathLinkControl = value;
                }
                else
                {
                    // Any other control type only shows a warning box, and the previous link stays
                    // in place.
                    MessageBox.Show("このプロパティには、ラベル、テキストボックスしか設定できません。",
                        "確認", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
        }



        //ファイルパス保存先アクセスキー（一意となる文字列を設定する）
        [System.ComponentModel.Browsable(true),
        System.ComponentModel.DefaultValue(""),
        System.ComponentModel.Description("ファイルパスの保存情報へのアクセスキーを設定します。この文字列を使用してファイルパス情報の保存、読込を行います。"),
        System.ComponentModel.Category("Extend - 保存設定")]
        public string FilePathAccessKey
        {
            get
            {
                return _filePathAccessKey;
            }
            set
            {
                _filePathAccessKey = value;
            }
        }




        //保存先Dir モードの場合
        [Browsable(true), 
        DefaultValue(FilePathSaveDirModeList.LocalApplicationData),
        Description("ファイルパス保存先フォルダのモードを設定します。ここで...UserName\\Local Settings\\Application Dataなどを保存先として指定できます。"), 
        Category("Extend - 保存設定")]
        public virtual FilePathSaveDirModeList FilePathSaveDirMode
        {
            get
            {
                return _filePathSaveDirMode;
            }
            set
            {
                _filePathSaveDirMode = value;
            }
        }



        //ファイルパス情報の保存先を設定する、または読み込む
        [Browsable(true), 
        DefaultValue(""),
        Description("ファイルパスの保存先フォルダのパス(ファイル名含まず)を設定します。相対パスでの設定も可能です。Ex.[ .\\Sample ]と指定するとカレント直下のSampleフォルダが保存先となります。"), 
        Category("Extend - 保存設定")]
        public virtual string FilePathSaveDir
        {
            get
            {
                return _filePathSaveDir;
            }
            set
            {
                _filePathSaveDir = value;
            }
        }



        //ファイル名の設定
        [Browsable(true),
        DefaultValue("FPath"),
        Description("ファイルパスの保存先ファイル名のプリフィックスを指定します。実際に保存されるファイル名は、[ FilePathSaveFilePf ]プロパティ + [ FilePathAccessKey ]プロパティ + [ FilePathLinkControl.Name ]プロパティ + [ .xml ]です。"),
        Category("Extend - 保存設定")]
        public string FilePathSaveFilePf
        {
            get
            {
                return _filePathSaveFilePf;
            }
            set
            {
                _filePathSaveFilePf = value;
            }
        }

        //###################################################################################

        /// <summary>
        /// ファイルパス情報の保存
        /// </summary>
        public void SaveFileSetting()
        {
            // Nothing is written when the save folder is missing, because
            // ExistsPrintSettingSaveDir has already shown the error.
            if (ExistsPrintSettingSaveDir())
            {
                OpenFileDialogSaveEntity mySettingInfo = new OpenFileDialogSaveEntity();

                //ファイルパスの値格納
                if (!(_filePathLinkControl == null))
                {
                    // A linked control takes priority over the dialog, so text typed into a
                    // TextBox by hand is what gets stored.
                    mySettingInfo.FilePath = _filePathLinkControl.Text;
                }
                else
                {
                    mySettingInfo.FilePath = MyOpenFileDialog.FileName;
                }

                //シリアライズ
                SharedIO.XmlSerialize(MyFPathFullPath(), typeof(OpenFileDialogSaveEntity), 
                    mySettingInfo);
            }
        }



        /// <summary>
        /// Overloads Sub ReadFileSetting()
        /// 
        /// 保存したファイルパス情報を読み込む
        /// コントロールにテキストを設定する（TextBox、Label)
        /// </summary>
        public void ReadFileSetting()
        {
            // The same folder check as in saving applies, so a missing folder leaves the control
            // untouched.
            if (ExistsPrintSettingSaveDir())
            {
                if (System.IO.File.Exists(MyFPathFullPath()) == false)
                {
                    //設定ファイルが存在しない場合は、テキストは"" にする
                    if (!(_filePathLinkControl == null))
                    {
                        // When no settings file exists, the linked control is cleared instead of
                        // keeping old text. Without a linked control nothing changes.
                        _filePathLinkControl.Text = "";
                    }
                }
                else
                {
                    // The path is rebuilt here, so it is read from the same file SaveFileSetting
                    // wrote only if the mode, folder, prefix, key and control name are unchanged.
                    OpenFileDialogSaveEntity mySettingInfo = ((OpenFileDialogSaveEntity)
                        (SharedIO.XmlDeSerialize(MyFPathFullPath(), typeof(OpenFileDialogSaveEntity))));

                    //ファイルパスコントロールの設定
                    if (!(_filePathLinkControl == null))
                    {
                        _filePathLinkControl.Text = mySettingInfo.FilePath;
                    }
                }
            }
        }

        /// <summary>
        /// ダイアログの表示
        /// </summary>
        public DialogResult ShowDialog(bool isSave)
        {
            // Passing null makes the other overload call the ShowDialog that takes no owner.
            return ShowDialog(isSave, null);
        }



        /// <summary>
        /// Public Overloads Function ShowDialog(ByVal isSave As Boolean, ByVal owner As System.Windows.Forms.IWin32Window) As System.Windows.Forms.DialogResult
        /// 
        /// ダイアログの表示
        /// </summary>
        public DialogResult ShowDialog(bool isSave, IWin32Window owner)
        {
            DialogResult dgRslt;

            // The folder is cleared first, so a folder set by an earlier call is not reused when
            // the linked control is empty.
            MyOpenFileDialog.InitialDirectory = "";

            if (!(_filePathLinkControl == null) 
                && _filePathLinkControl.Text.Length != 0)
            {
                // Example: the text C:\data\a.csv gives InitialDirectory C:\data and FileName
                // a.csv. The Path methods can throw on invalid path characters; the exception is
                // swallowed and the dialog opens with whatever was already set.
                try
                {
                    //ファイルパス コントロール値を設定
                    MyOpenFileDialog.InitialDirectory = System.IO.Path.GetDirectoryName(_filePathLinkControl.Text);
                    MyOpenFileDialog.FileName = System.IO.Path.GetFileName(_filePathLinkControl.Text);
                }
                catch (Exception)
                {
                }
            }

            //ダイアログ呼び出し
            //ファイルパスの設定
            if (owner == null)
                dgRslt = _myOpenFileDialog.ShowDialog();
            else
                dgRslt = _myOpenFileDialog.ShowDialog(owner);

            // Cancel or any other result returns at once, so the control keeps its text and
            // nothing is saved.
            if (dgRslt != System.Windows.Forms.DialogResult.OK)
            {
                return dgRslt;
            }

            if (!(_filePathLinkControl == null))
            {
                // The control is updated before saving because SaveFileSetting reads the control's
                // text, so the new choice is what gets stored.
                _filePathLinkControl.Text = MyOpenFileDialog.FileName;
            }

            //保存
            if (isSave == true && dgRslt == System.Windows.Forms.DialogResult.OK)
            {
                // isSave lets a caller show the dialog without changing the stored path.
                SaveFileSetting();
            }
            return dgRslt;
        }

        //###################################################################################
        //状態保存に関わる処理関数
        //###################################################################################




        /// <summary>
        /// Private Function MyFPathDirPath() As String
        /// 
        /// ファイルパスと、保存フォルダの値を結合して返す。
        /// </summary>
        private string MyFPathDirPath()
        {
            string rtnStr = "";


            // GetFullPath resolves relative paths against the process current directory, so that
            // directory is set to the startup folder first. Each call changes the current
            // directory for the whole process.
            Environment.CurrentDirectory = Application.StartupPath;

            switch (_filePathSaveDirMode)
            {
                case FilePathSaveDirModeList.Normal:
                    // In Normal mode FilePathSaveDir is used alone; the default empty value is the
                    // startup folder set above.
                    return System.IO.Path.GetFullPath(string.IsNullOrEmpty(FilePathSaveDir) ? "." : FilePathSaveDir);
                case FilePathSaveDirModeList.ApplicationData:
                    // In the three base-folder modes, FilePathSaveDir is appended below the chosen
                    // folder as a subfolder.
                    rtnStr = SharedApplication.GetSpFolderApplicationData();
                    break;
                case FilePathSaveDirModeList.LocalApplicationData:
                    rtnStr = SharedApplication.GetSpFolderLocalApplicationData();
                    break;
                case FilePathSaveDirModeList.MyProgram:
                    rtnStr = Application.StartupPath;
                    break;
            }

            // Example: base folder B with FilePathSaveDir "Sample" gives B\Sample, and GetFullPath
            // also resolves relative parts such as "..\Sample".
            return System.IO.Path.GetFullPath(rtnStr + "\\" + FilePathSaveDir);
        }




        /// <summary>
        /// Private Function MyFPathFullPath() As String
        /// 
        /// ファイル名を含めて、保存してあるパス情報を返す。
        /// </summary>
        private string MyFPathFullPath()
        {
            // Example: prefix "FPath", key "Main" and control name "txtPath" give
            // <folder>\FPathMaintxtPath.xml.
            return (MyFPathDirPath() + "\\" + MyFPathFileName());
        }




        /// <summary>
        /// Private Function MyFPathFileName() As String
        /// 
        /// ファイル名を返す。
        /// Pf + Access + ControlName + . + xml
        /// </summary>
        private string MyFPathFileName()
        {
            // An empty key or a missing control just drops out of the name, so instances with the
            // same prefix, key and control name share one file.
            return (FilePathSaveFilePf + FilePathAccessKey
                + (_filePathLinkControl == null ? "" : _filePathLinkControl.Name) + ".xml");
        }




        //保存先ディレクトリが存在するか確認する
        private bool ExistsPrintSettingSaveDir()
        {
            // When the folder is missing, an error box shows the resolved path and the method
            // returns false, and callers then skip reading or writing. The folder is not created
            // here. MyFPathDirPath is called again for each use and resets the current directory
            // each time.
            if(Microsoft.VisualBasic.CompilerServices.Operators.CompareString(MyFPathDirPath(), "", false) != 0 && !System.IO.Directory.Exists(MyFPathDirPath())) {
                var builder1 = new System.Text.StringBuilder();
                builder1.Append("ファイルパス等の設定保存先が見つかりません。").Append("\r\n");
                builder1.Append("保存先のパスが正しいか確認してください。").Append("\r\n");
                builder1.Append("\r\n");
                builder1.Append("保存先のパス：").Append(this.MyFPathDirPath());
                MessageBox.Show(builder1.ToString(), "エラー", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Chooses the base folder in MyFPathDirPath. Normal resolves FilePathSaveDir alone against
        /// the startup folder, with empty meaning that folder itself. The other three modes put
        /// FilePathSaveDir below the application-data, local application-data or startup folder.
        /// </summary>
        public enum FilePathSaveDirModeList
        {
            Normal,
            ApplicationData,
            LocalApplicationData,
            MyProgram
        }
    }


}
