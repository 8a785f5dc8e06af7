/*
 * Two designer components for WinForms: a flow layout panel that raises its own events when
 * Enabled or Visible is assigned through it, and a wrapper around FolderBrowserDialog that
 * remembers the chosen folder in an XML file. The wrapper can mirror the path into a linked Label
 * or TextBox. ShowDialog seeds the dialog from that control, writes the picked path back and can
 * call SaveFolderSetting, while ReadFileSetting restores the saved path into the control. Save and
 * load both build the file path through MyFPathDirPath and MyFPathFileName from the save mode,
 * directory, prefix and access key properties. When the target directory is missing, both only
 * show an error box.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using Norroto.ElriZa.Core;
using Norroto.ElriZa.Core.Intfs;
using System.IO;
using Norroto.ElriZa.Core.Utility;

namespace Norroto.ElriZa.Core.Forms
{

    [ToolboxBitmap(typeof(FlowLayoutPanel))]
    public class FlowLayoutPanelExBase : FlowLayoutPanel, ILinkControl
    {

        /// <summary>
        /// Backing list for LinkControl; it is created once in the constructor and never replaced,
        /// so the designer can fill it in place.
        /// </summary>
        private List<LinkControlSetteing> _linkControl;

        public FlowLayoutPanelExBase() : base()
        {
            _linkControl = new List<LinkControlSetteing>();
        }

        /// <summary>
        /// Getter-only with Content serialization, so the designer writes the list items into this
        /// existing instance instead of assigning a new list.
        /// </summary>
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Description("他のコントロールのEnabledやVisibleなどの連動情報を設定します。")]
        [Category("Extend - 動作")]
        public List<LinkControlSetteing> LinkControl
        {
            get
            {
                return _linkControl;
            }
        }

        #region "Enabled Any Changed"
        public event ILinkControl.EnabledAnyChangedEventHandler EnabledAnyChanged;
        /// <summary>
        /// Hides Control.Enabled rather than overriding it, so EnabledAnyChanged fires only when
        /// the assignment goes through a reference typed as this class; setting Enabled through a
        /// Control or Panel reference bypasses it. The event fires on every assignment, even when
        /// the value does not change.
        /// </summary>
        public new bool Enabled
        {
            get
            {
                return base.Enabled;
            }

            set
            {
                base.Enabled = value;
                OnEnabledAnyChanged(new EventArgs());
            }
        }

        /// <summary>
        /// Copies the delegate to a local before the null check, so an unsubscribe between the
        /// check and the call cannot cause a null invocation. In design mode nothing is raised, so
        /// designer edits do not trigger runtime handlers.
        /// </summary>
        protected internal virtual void OnEnabledAnyChanged(EventArgs e)
        {
            if (!DesignMode)
            {
                var handler = EnabledAnyChanged;
                if (handler != null)
                {
                    handler(this, e);
                }
            }
        }
        /// <summary>
        /// Explicit ILinkControl implementation that forwards to the virtual method, so overrides
        /// in derived classes also apply when it is called through the interface.
        /// </summary>
        void ILinkControl.OnEnabledAnyChanged(EventArgs e)
        {
            OnEnabledAnyChanged(e);
        }
        #endregion

        #region "Visible Any Changed"
        public event ILinkControl.VisibleAnyChangedEventHandler VisibleAnyChanged;
        /// <summary>
        /// Hides Visible in the same way as Enabled: only assignments made through this type raise
        /// VisibleAnyChanged, and the event fires even when the value does not change.
        /// </summary>
        public new bool Visible
        {
            get
            {
                return base.Visible;
            }
            set
            {
                base.Visible = value;
                OnVisibleAnyChanged(new EventArgs());
            }
        }

        protected internal virtual void OnVisibleAnyChanged(EventArgs e)
        {
            if (!DesignMode)
            {
                var handler = VisibleAnyChanged;
                if (handler != null)
                {
                    handler(this, e);
                }
            }
        }
        void ILinkControl.OnVisibleAnyChanged(EventArgs e)
        {
            OnVisibleAnyChanged(e);
        }
        #endregion

    }

    [ToolboxBitmap(typeof(FolderBrowserDialog))]
    public class FolderBrowserDialogExBase : Component
    {

        #region "基本的なパブリック定義"

        /// <summary>
        /// Chooses the base folder that MyFPathDirPath resolves FolderPathSaveDir against. Normal
        /// resolves FolderPathSaveDir on its own from the program folder. ApplicationData and
        /// LocalApplicationData prefix it with a folder from SharedApplication, and MyProgram
        /// prefixes it with the startup path.
        /// </summary>
        public enum FolderPathSaveDirModeList
        {
            Normal,
            ApplicationData,
            LocalApplicationData,
            MyProgram
        }

        /// <summary>
        /// Owned by this component and disposed in Dispose; exposed read-only through
        /// MyFolderBrowserDialog.
        /// </summary>
        private FolderBrowserDialog _myFolderBrowserDialog;

        private Control _folderPathLinkControl;
        private string _folderPathAccessKey;
        private FolderPathSaveDirModeList _folderPathSaveDirMode;
        private string _folderPathSaveDir;
        private string _folderPathSaveFilePf;

        public FolderBrowserDialogExBase() : base()
        {
            _myFolderBrowserDialog = new FolderBrowserDialog();

            _folderPathAccessKey = "";
            // Matches the DefaultValue attribute on FolderPathSaveDirMode, so the designer does
            // not serialize the default.
            _folderPathSaveDirMode = FolderPathSaveDirModeList.LocalApplicationData;
            _folderPathSaveDir = "";
            _folderPathSaveFilePf = "FPath";

        }

        public FolderBrowserDialogExBase(IContainer container) : this()
        {
            container.Add(this);
        }

        //Disposeオーバーライドです。
        protected override void Dispose(bool disposing)
        {
            try
            {
                //disposing が True の場合、他のマネージドオブジェクトの参照を開放します。
                if (disposing)
                {
                    // Disposes the owned dialog. The linked control is only dereferenced, not
                    // disposed.
                    if (_myFolderBrowserDialog != null)
                    {
                        _myFolderBrowserDialog.Dispose();
                    }
                    _folderPathLinkControl = null;
                }
            }
            finally
            {
                //ベースクラスのDisposeを呼び出します。
                //これを行なうと親クラスもきちんとファイナライズ／リソースの解放を行えます。
                base.Dispose(disposing);
            }
        }

        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Description("使用するFolderBrowserDialogコントロールです。")]
        [Category("連携")]
        public FolderBrowserDialog MyFolderBrowserDialog
        {
            get
            {
                return _myFolderBrowserDialog;
            }
        }

        [Browsable(true)]
        [DefaultValue(typeof(Control), "Nothing")]
        [Description("フォルダパスの表示、入力に指定されているコントロールを設定します。現在は、TextBox、Labelのみ選択可能です。")]
        [Category("連携")]
        public Control FolderPathLinkControl
        {
            get
            {
                return _folderPathLinkControl;
            }

            set
            {
                if (value == null)
                {
                    _folderPathLinkControl = null;
                }
                else if (value is Label | value is TextBox)
                {
                    _folderPathLinkControl = value;
                }
                else
                {
                    // Any other control type is rejected with a warning box and the previous value
                    // is kept, so the field holds only null, a Label or a TextBox.
                    MessageBox.Show("このプロパティには、ラベル、テキストボックスしか設定できません。", "確認", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }

        [Browsable(true)]
        [DefaultValue("")]
        [Description("フォルダパスの保存情報へのアクセスキーを設定します。この文字列を使用してフォルダパス情報の保存、読込を行います。")]
        [Category("Extend - 保存設定")]
        public string FolderPathAccessKey
        {
            get
            {
                return _folderPathAccessKey;
            }

            set
            {
                _folderPathAccessKey = value;
            }
        }

        [Browsable(true)]
        [DefaultValue(typeof(FolderPathSaveDirModeList), "LocalApplicationData")]
        [Description("フォルダパス保存先フォルダのモードを設定します。ここで...UserName\\Local Settings\\Application Dataなどを保存先として指定できます。")]
        [Category("Extend - 保存設定")]
        public virtual FolderPathSaveDirModeList FolderPathSaveDirMode
        {
            get
            {
                return _folderPathSaveDirMode;
            }

            set
            {
                _folderPathSaveDirMode = value;
            }
        }

        [Browsable(true)]
        [DefaultValue("")]
        [Description("フォルダパスの保存先フォルダのパス(ファイル名含まず)を設定します。相対パスでの設定も可能です。Ex.[ .\\Sample ]と指定するとカレント直下のSampleフォルダが保存先となります。")]
        [Category("Extend - 保存設定")]
        public virtual string FolderPathSaveDir
        {
            get
            {
                return _folderPathSaveDir;
            }

            set
            {
                _folderPathSaveDir = value;
            }
        }

        [Browsable(true)]
        [DefaultValue("FPath")]
        [Description("フォルダパスの保存先ファイル名のプリフィックスを指定します。実際に保存されるファイル名は、[ FilePathSaveFilePf ]プロパティ + [ FilePathAccessKey ]プロパティ + [ FilePathLinkControl.Name ]プロパティ + [ .xml ]です。")]
        [Category("Extend - 保存設定")]
        public string FolderPathSaveFilePf
        {
            get
            {
                return _folderPathSaveFilePf;
            }

            set
            {
                _folderPathSaveFilePf = value;
            }
        }

        #endregion

        #region "標準メソッド定義"

        /// <summary>
        /// Saves the linked control's text when one is set, otherwise the dialog's SelectedPath, as
        /// XML at MyFPathFullPath. Nothing is written if the save directory is missing.
        /// </summary>
        public void SaveFolderSetting()
        {
            if (ExistsFolderSettingSaveDir())
            {
                Entity.FolderBrowserDialogSaveEntity e = new Entity.FolderBrowserDialogSaveEntity();
                if (_folderPathLinkControl != null)
                {
                    e.FolderPath = _folderPathLinkControl.Text;
                }
                else
                {
                    e.FolderPath = MyFolderBrowserDialog.SelectedPath;
                }
                SharedIO.XmlSerialize(MyFPathFullPath(), typeof(Entity.FolderBrowserDialogSaveEntity), e);
            }
        }

        public void ReadFileSetting()
        {
            if (ExistsFolderSettingSaveDir())
            {
                // A missing settings file counts as no saved folder: the linked control is cleared
                // so that stale text is not shown.
                if (File.Exists(MyFPathFullPath()) == false)
                {
                    if (_folderPathLinkControl != null)
                    {
                        _folderPathLinkControl.Text = "";
                    }
                    return;
                }

                Entity.FolderBrowserDialogSaveEntity e;

                e = (Entity.FolderBrowserDialogSaveEntity)SharedIO.XmlDeSerialize(MyFPathFullPath(), typeof(Entity.FolderBrowserDialogSaveEntity));

                if (_folderPathLinkControl != null)
                {
                    _folderPathLinkControl.Text = e.FolderPath;
                }
            }
        }

        public DialogResult ShowDialog(bool isSave)
        {
            return ShowDialog(isSave, null);
        }

        public DialogResult ShowDialog(bool isSave, System.Windows.Forms.IWin32Window owner)
        {
            DialogResult rsltStatus;

            // Cleared first so that a path from a previous call does not carry over when the
            // linked control is empty or absent.
            MyFolderBrowserDialog.SelectedPath = "";

            if (_folderPathLinkControl != null)
            {
                if (_folderPathLinkControl.Text.Length != 0)
                {
                    // If the dialog rejects the assignment, the exception is ignored and the
                    // dialog opens with no folder preselected.
                    try
                    {
                        MyFolderBrowserDialog.SelectedPath = _folderPathLinkControl.Text;
                    }
                    catch (Exception)
                    {
                    }
                }
            }

            if (owner == null)
            {
                rsltStatus = _myFolderBrowserDialog.ShowDialog();
            }
            else
            {
                rsltStatus = _myFolderBrowserDialog.ShowDialog(owner);
            }

            // Cancel or any other non-OK result returns without touching the linked control or the
            // saved file.
            if (rsltStatus != DialogResult.OK)
            {
                return rsltStatus;
            }
            else
            {
                if (_folderPathLinkControl != null)
                {
                    _folderPathLinkControl.Text = MyFolderBrowserDialog.SelectedPath;
                }
                if (isSave)
                {
                    if (rsltStatus == DialogResult.OK)
                    {
                        SaveFolderSetting();
                    }
                }
                return rsltStatus;
            }
        }

        #endregion

        #region "内部サブルーチン"

        /// <summary>
        /// Resolves the save directory. Setting CurrentDirectory first makes a relative
        /// FolderPathSaveDir resolve against the program folder, and it changes the process-wide
        /// current directory on every call. Example: with StartupPath C:\App, mode Normal and
        /// FolderPathSaveDir .\Sample the result is C:\App\Sample; an empty FolderPathSaveDir
        /// becomes "." and gives C:\App.
        /// </summary>
        private string MyFPathDirPath()
        {
            string ApplicationPath = "";
            //システムのカレントフォルダを本体プログラムのフォルダに変更
            System.Environment.CurrentDirectory = System.Windows.Forms.Application.StartupPath;
            string rtnStr;
            switch (_folderPathSaveDirMode)
            {
                case FolderPathSaveDirModeList.Normal:
                    rtnStr = System.IO.Path.GetFullPath(string.IsNullOrEmpty(FolderPathSaveDir) ? "." : FolderPathSaveDir);
                    return rtnStr;

                case FolderPathSaveDirModeList.ApplicationData:
                    ApplicationPath = SharedApplication.GetSpFolderApplicationData();
                    break;

                case FolderPathSaveDirModeList.LocalApplicationData:
                    ApplicationPath = SharedApplication.GetSpFolderLocalApplicationData();
                    break;

                case FolderPathSaveDirModeList.MyProgram:
                    ApplicationPath = System.Windows.Forms.Application.StartupPath;
                    break;
            }

            // For the three non-Normal modes the directory is appended to the base folder; with
            // mode MyProgram, StartupPath C:\App and FolderPathSaveDir Settings this yields
            // C:\App\Settings.
            rtnStr = System.IO.Path.GetFullPath(ApplicationPath + "\\" + FolderPathSaveDir);
            return rtnStr;

        }

        private string MyFPathFullPath()
        {
            return MyFPathDirPath() + "\\" + MyFPathFileName();
        }

        private string MyFPathFileName()
        {
            // The file name is prefix + access key + linked control name + .xml; for example
            // FPath, Main and txtDir give FPathMaintxtDir.xml. Without a linked control the name
            // part is empty, so components with the same prefix, key and directory share one file.
            return FolderPathSaveFilePf + FolderPathAccessKey + (_folderPathLinkControl != null ? _folderPathLinkControl.Name : "") + ".xml";
        }

        /// <summary>
        /// Checks the save directory but never creates it. If the directory is missing, it shows an
        /// error box with the resolved path and returns false, and both save and load then skip all
        /// work.
        /// </summary>
        private bool ExistsFolderSettingSaveDir()
        {
            if (MyFPathDirPath() != "")
            {
                if (System.IO.Directory.Exists(MyFPathDirPath()) == false)
                {
                    System.Text.StringBuilder messageShowString = new System.Text.StringBuilder();
                    messageShowString.Append("フォルダパス等の設定保存先が見つかりません。").Append("\r\n");
                    messageShowString.Append("保存先のパスが正しいか確認してください。").Append("\r\n");
                    messageShowString.Append("\r\n");
                    messageShowString.Append("保存先のパス：").Append(MyFPathDirPath());

                    MessageBox.Show(messageShowString.ToString(), "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }

            return true;
        }

        #endregion

    }
}
