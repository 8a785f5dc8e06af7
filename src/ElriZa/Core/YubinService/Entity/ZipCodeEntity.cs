/*
 * Holds one postal lookup result: the postal codes, a JIS code, a barcode, and the prefecture,
 * municipality and town parts in kanji and in kana. Full addresses are derived from the parts on
 * every read rather than stored.
 */
namespace Norroto.ElriZa.Core.YubinService.Entity
{
    using System.Runtime.CompilerServices;

    public class ZipCodeEntity
    {
        private string _adress;
        private string _adressKana;
        private string _barCode;
        private string _jisCode;
        private string _shityoson;
        private string _shityosonKana;
        private string _todofuken;
        private string _todofukenKana;
        private string _tyoiki;
        private string _tyoikiKana;
        private string _zip5Code;
        private string _zip7Code;
        private string _zipFukusuKbn;

        /// <summary>
        /// Each field starts as "", so a new entity's Adress is "", which the lookup loops treat as
        /// an empty result.
        /// </summary>
        public ZipCodeEntity()
        {
            this._jisCode = "";
            this._barCode = "";
            this._zip7Code = "";
            this._zip5Code = "";
            this._todofukenKana = "";
            this._shityosonKana = "";
            this._tyoikiKana = "";
            this._todofuken = "";
            this._shityoson = "";
            this._tyoiki = "";
            this._zipFukusuKbn = "";
            this._adress = "";
            this._adressKana = "";
        }

        /// <summary>
        /// Concatenates prefecture, municipality and town in that order, e.g. "東京都" + "千代田区" +
        /// "丸の内" gives "東京都千代田区丸の内"; there is no setter, so set the parts instead.
        /// </summary>
        public virtual string Adress
        {
            get
            {
                return ((this._todofuken + this._shityoson) + this._tyoiki);
            }
        }

        /// <summary>
        /// Built from the kana parts in the same order; it stays "" unless the kana parts were
        /// filled.
        /// </summary>
        public virtual string AdressKana
        {
            get
            {
                return ((this._todofukenKana + this._shityosonKana) + this._tyoikiKana);
            }
        }

        /// <summary>
        /// Filled from the barcode output of the JIS code lookup.
        /// </summary>
        public virtual string BarCode
        {
            get
            {
                return this._barCode;
            }
            set
            {
                this._barCode = value;
            }
        }

        /// <summary>
        /// Filled from the JIS code output of that same lookup.
        /// </summary>
        public virtual string JisCode
        {
            get
            {
                return this._jisCode;
            }
            set
            {
                this._jisCode = value;
            }
        }

        /// <summary>
        /// The lookup methods store the two municipality fields joined here.
        /// </summary>
        public virtual string Shityoson
        {
            get
            {
                return this._shityoson;
            }
            set
            {
                this._shityoson = value;
            }
        }

        public virtual string ShityosonKana
        {
            get
            {
                return this._shityosonKana;
            }
            set
            {
                this._shityosonKana = value;
            }
        }

        public virtual string Todofuken
        {
            get
            {
                return this._todofuken;
            }
            set
            {
                this._todofuken = value;
            }
        }

        public virtual string TodofukenKana
        {
            get
            {
                return this._todofukenKana;
            }
            set
            {
                this._todofukenKana = value;
            }
        }

        /// <summary>
        /// The lookup methods store the town and its extension joined here.
        /// </summary>
        public virtual string Tyoiki
        {
            get
            {
                return this._tyoiki;
            }
            set
            {
                this._tyoiki = value;
            }
        }

        public virtual string TyoikiKana
        {
            get
            {
                return this._tyoikiKana;
            }
            set
            {
                this._tyoikiKana = value;
            }
        }

        /// <summary>
        /// Set from the native output as returned, with no format check.
        /// </summary>
        public virtual string Zip5Code
        {
            get
            {
                return this._zip5Code;
            }
            set
            {
                this._zip5Code = value;
            }
        }

        public virtual string Zip7Code
        {
            get
            {
                return this._zip7Code;
            }
            set
            {
                this._zip7Code = value;
            }
        }

        public virtual string ZipFukusuKbn
        {
            get
            {
                return this._zipFukusuKbn;
            }
            set
            {
                this._zipFukusuKbn = value;
            }
        }
    }
}
