/*
 * Holds printer settings as they were when saved: the printer name, the paper size and paper tray
 * each as a number plus a display name, an orientation flag, and two margin values. The class is
 * marked Serializable, so the whole object can be persisted with .NET serialization.
 * IsReadComplete is a flag that callers set to record that loading has run. Each margin is exposed
 * both as a float and as a string with one decimal place. The string setters parse their input and
 * keep the previous value when parsing fails.
 */
using System;

namespace Norroto.ElriZa.Core.Print
{
    /// <summary>
    /// With Serializable, every private field below, including the read-complete flag, is written
    /// by formatters that serialize fields.
    /// </summary>
    [Serializable]
    public class PrintSettingEx
    {
        #region メンバ変数
        private bool _isReadComplete;
        private string _myPrinterName;
        /// <summary>
        /// The numeric and name forms of the paper size, and likewise of the tray, are stored
        /// independently, and nothing in this class keeps them in step.
        /// </summary>
        private int _myPaperSize;
        private string _myPaperSizeName;
        private int _myPaperSource;
        private string _myPaperSourceName;
        private bool _myPaperOrientation;
        private float _justifyLeftRight;
        private float _justifyTopBottom;
        #endregion

        #region 初期化
        public PrintSettingEx()
        {
            _isReadComplete = false;
            // Strings start empty rather than null, so the string properties return a non-null
            // value until a setter assigns null.
            _myPrinterName = "";
            _myPaperSize = 0;
            _myPaperSizeName = "";
            _myPaperSource = 0;
            _myPaperSourceName = "";
            _myPaperOrientation = false;
            _justifyLeftRight = 0.0f;
            _justifyTopBottom = 0.0f;
        }
        #endregion

        #region プロパティ

        /// <summary>
        /// 読み込み処理が実施されたかどうか
        /// </summary>
        public bool IsReadComplete
        {
            get
            {
                return _isReadComplete;
            }
            set
            {
                _isReadComplete = value;
            }
        }

        /// <summary>
        /// 設定保存時のプリンター
        /// </summary>
        public string MyPrinterName
        {
            get
            {
                return _myPrinterName;
            }
            set
            {
                _myPrinterName = value;
            }
        }

        /// <summary>
        /// 設定保存時の用紙サイズ
        /// </summary>
        public int MyPaperSize
        {
            get
            {
                return _myPaperSize;
            }
            set
            {
                _myPaperSize = value;
            }
        }

        /// <summary>
        /// 設定保存時の用紙サイズ名
        /// </summary>
        public string MyPaperSizeName
        {
            get
            {
                return _myPaperSizeName;
            }
            set
            {
                _myPaperSizeName = value;
            }
        }

        /// <summary>
        /// 設定保存時の給紙トレイ
        /// </summary>
        public int MyPaperSource
        {
            get
            {
                return _myPaperSource;
            }
            set
            {
                _myPaperSource = value;
            }
        }

        /// <summary>
        /// 設定保存時の給紙トレイ名
        /// </summary>
        public string MyPaperSourceName
        {
            get
            {
                return _myPaperSourceName;
            }
            set
            {
                _myPaperSourceName = value;
            }
        }

        /// <summary>
        /// 設定保存時の用紙方向
        /// </summary>
        public bool MyPaperOrientation
        {
            get
            {
                return _myPaperOrientation;
            }
            set
            {
                _myPaperOrientation = value;
            }
        }


        /// <summary>
        /// 左右の余白数値
        /// </summary>
        public float JustifyLeftRight
        {
            get
            {
                return _justifyLeftRight;
            }
            set
            {
                _justifyLeftRight = value;
            }

        }
        public string JustifyLeftRightToString
        {
            get
            {
                // Formats with one decimal place in the current culture, so 1.26 reads back as
                // "1.3", or as "1,3" where the comma is the decimal separator. A round trip
                // through this property can therefore lose precision.
                return _justifyLeftRight.ToString("0.0");
            }
            set
            {
                // TryParse also follows the current culture, which matches the getter's format
                // under the same culture.
                float result = 0;
                // On unparsable input such as "abc" or an empty string, the margin keeps its
                // current value instead of being reset to 0.
                if (float.TryParse(value, out result))
                {
                    _justifyLeftRight = result;
                }
            }
        }

        /// <summary>
        /// 上下の余白数値
        /// </summary>
        public float JustifyTopBottom
        {
            get
            {
                return _justifyTopBottom;
            }
            set
            {
                _justifyTopBottom = value;
            }
        }
        public string JustifyTopBottomToString
        {
            get
            {
                // Uses the same one-decimal, current-culture formatting as the left/right string
                // property, so 0.04 reads back as "0.0".
                return _justifyTopBottom.ToString("0.0");
            }
            set
            {
                float result = 0;
                // As with the left/right margin, a failed parse leaves the top/bottom value
                // unchanged.
                if (float.TryParse(value, out result))
                {
                    _justifyTopBottom = result;
                }
            }
        }

        #endregion
    }
}
