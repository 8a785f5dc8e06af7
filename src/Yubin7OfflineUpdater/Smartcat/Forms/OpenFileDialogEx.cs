/*
 * Open-file dialog whose FilePathSaveDir defaults to a fixed folder path ending in UserSetting.
 * The property override only forwards to the base but redeclares its designer attributes.
 */
using Microsoft.VisualBasic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using Norroto.ElriZa.Core.EnumType;
using Norroto.ElriZa.Core.Utility;

namespace Norroto.Yubin7OfflineUpdater.Smartcat.Forms
{
    public class OpenFileDialogEx : Norroto.ElriZa.Core.Forms.OpenFileDialogExBase
    {
        public OpenFileDialogEx() : base()
        {
            // Matches the DefaultValue below, so the designer serializes FilePathSaveDir only when
            // it is changed.
            FilePathSaveDir = "\\QuaneMex\\SmartCat2\\UserSetting";
        }

        //---------プロパティ開始---------
        [Browsable(true)]
        [DefaultValue("\\QuaneMex\\SmartCat2\\UserSetting")]
        [Description("ファイルパスの保存先フォルダのパス(ファイル名含まず)を設定します。相対パスでの設定も可能です。Ex.[ .\\Sample ]と指定するとカレント直下のSampleフォルダが保存先となります。")]
        [Category("Extend - 保存設定")]
        public override string FilePathSaveDir
        {
            // Getter and setter pass straight through to the base.
            get
            {
                return base.FilePathSaveDir;
            }

            set
            {
                base.FilePathSaveDir = value;
            }
        }
        //---------プロパティ終了---------
    }
}
