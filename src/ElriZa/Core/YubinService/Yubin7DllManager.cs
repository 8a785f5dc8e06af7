/*
 * Binds functions of the native advzip library through P/Invoke and turns their output into lists
 * of ZipCodeEntity. Each lookup method allocates fixed-capacity StringBuilder buffers and calls a
 * native search in a loop until it returns 0. After each call it copies the buffers into a new
 * entity. Entities with a non-empty combined address get a JIS code and barcode from a second
 * native call and are added to the list. The zip-code lookups pass 1 as fFindFirst on the first
 * call and 0 on every later call, and the same buffers are reused on every pass.
 */
namespace Norroto.ElriZa.Core.YubinService
{
    using Microsoft.VisualBasic;
    using Microsoft.VisualBasic.CompilerServices;
    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Text;
    using Norroto.ElriZa.Core.YubinService.Entity;

    public class Yubin7DllManager
    {
        /// <summary>
        /// Every extern uses ANSI marshaling, so strings cross as bytes in the system code page;
        /// ExactSpelling binds the names exactly, and SetLastError lets Marshal.GetLastWin32Error
        /// read the error after a call.
        /// </summary>
        [DllImport("advzip", CharSet=CharSet.Ansi, SetLastError=true, ExactSpelling=true)]
        public static extern int AdvZipClose();
        [DllImport("advzip", CharSet=CharSet.Ansi, SetLastError=true, ExactSpelling=true)]
        public static extern int AdvZipOpen();
        [DllImport("advzip", CharSet=CharSet.Ansi, SetLastError=true, ExactSpelling=true)]
        public static extern long GetYu7DicVersion(int nDictionaryID, int nInfoID);
        [DllImport("advzip", CharSet=CharSet.Ansi, SetLastError=true, ExactSpelling=true)]
        public static extern long GetYu7DllVersion();
        [DllImport("advzip", CharSet=CharSet.Ansi, SetLastError=true, ExactSpelling=true)]
        public static extern int GetHyphenMode();
        /// <summary>
        /// VBByRefStr passes strZip as a writable buffer by reference, so a change the native side
        /// makes comes back in the caller's string.
        /// </summary>
        [DllImport("advzip", CharSet=CharSet.Ansi, SetLastError=true, ExactSpelling=true)]
        public static extern int GetZipAddress(int fFindFirst, [MarshalAs(UnmanagedType.VBByRefStr)] ref string strZip, StringBuilder strZip5, StringBuilder strZip7, StringBuilder strKen, StringBuilder strCty1, StringBuilder strCty2, StringBuilder strTwn, StringBuilder strTwnExt);
        [DllImport("advzip", CharSet=CharSet.Ansi, SetLastError=true, ExactSpelling=true)]
        public static extern int GetZipAddress2(int fFindFirst, [MarshalAs(UnmanagedType.VBByRefStr)] ref string strZip, StringBuilder strZip5, StringBuilder strZip7, StringBuilder strKen, StringBuilder strCty1, StringBuilder strCty2, StringBuilder strTwn, StringBuilder strTwnExt, StringBuilder strKenK, StringBuilder strCty1K, StringBuilder strCty2K, StringBuilder strTwnK, StringBuilder strTwnExtK);
        [DllImport("advzip", CharSet=CharSet.Ansi, SetLastError=true, ExactSpelling=true)]
        public static extern int GetAllAddress(int fFindFirst, StringBuilder strZip5, StringBuilder strZip7, StringBuilder strJIS5Code, StringBuilder strKen, StringBuilder strCty1, StringBuilder strCty2, StringBuilder strTwn, StringBuilder strTwnExt, StringBuilder strKenK, StringBuilder strCty1K, StringBuilder strCty2K, StringBuilder strTwnK, StringBuilder strTwnExtK);
        [DllImport("advzip", CharSet=CharSet.Ansi, SetLastError=true, ExactSpelling=true)]
        public static extern void SetDictionaryDirectory([MarshalAs(UnmanagedType.VBByRefStr)] ref string strDicPath);
        [DllImport("advzip", CharSet=CharSet.Ansi, SetLastError=true, ExactSpelling=true)]
        public static extern void SetHyphenMode(int nHyphenMode);
        [DllImport("advzip", CharSet=CharSet.Ansi, SetLastError=true, ExactSpelling=true)]
        public static extern int SeparateAddress(string strAddress, StringBuilder strZip5, StringBuilder strZip7, StringBuilder strKen, StringBuilder strCty1, StringBuilder strCty2, StringBuilder strTwn, StringBuilder strTwnExt);
        [DllImport("advzip", CharSet=CharSet.Ansi, SetLastError=true, ExactSpelling=true)]
        public static extern void SetZip7OnlyMode();
        [DllImport("advzip", CharSet=CharSet.Ansi, SetLastError=true, ExactSpelling=true)]
        public static extern int Yubin7JisCode(string szAddress, StringBuilder szJis5Code, StringBuilder szZip7Code, StringBuilder szBarCode);
        [DllImport("advzip", CharSet=CharSet.Ansi, SetLastError=true, ExactSpelling=true)]
        public static extern int GetZipDecision([MarshalAs(UnmanagedType.VBByRefStr)] ref string strZipCode, StringBuilder strKen, StringBuilder strCty1, StringBuilder strCty2, StringBuilder strTwn, StringBuilder strTwnExt);
        [DllImport("advzip", CharSet=CharSet.Ansi, SetLastError=true, ExactSpelling=true)]
        public static extern int GetZipDecision2([MarshalAs(UnmanagedType.VBByRefStr)] ref string strZipCode, StringBuilder strKen, StringBuilder strCty1, StringBuilder strCty2, StringBuilder strTwn, StringBuilder strTwnExt, StringBuilder strKenK, StringBuilder strCty1K, StringBuilder strCty2K, StringBuilder strTwnK, StringBuilder strTwnExtK);
        [DllImport("advzip", CharSet=CharSet.Ansi, SetLastError=true, ExactSpelling=true)]
        public static extern int yubin7([MarshalAs(UnmanagedType.VBByRefStr)] ref string szAddress, StringBuilder szZip7Code, StringBuilder szBarCode);

        /// <summary>
        /// The address text is passed to Yubin7JisCode and only the JIS code and barcode outputs
        /// are kept; the return value is not checked, so if nothing is written the fields get the
        /// builders' content, "" for these fresh builders.
        /// </summary>
        private void GetJisCdByAdress(string address, ref ZipCodeEntity ent)
        {
            // 0x200 gives each buffer a capacity of 512 chars, and the marshaler passes a buffer
            // of that size, so native output must fit in it.
            StringBuilder szZip7Code = new StringBuilder(0x200);
            StringBuilder szBarCode = new StringBuilder(0x200);
            StringBuilder szJis5Code = new StringBuilder(0x200);
            Yubin7JisCode(address, szJis5Code, szZip7Code, szBarCode);
            ent.JisCode = szJis5Code.ToString();
            ent.BarCode = szBarCode.ToString();
        }

        public List<ZipCodeEntity> GetByAdress(string address)
        {
            int flag = 1;
            StringBuilder szZip5 = new StringBuilder(0x200);
            StringBuilder szZip7 = new StringBuilder(0x200);
            StringBuilder szKen = new StringBuilder(0x200);
            StringBuilder szCty1 = new StringBuilder(0x200);
            StringBuilder szCty2 = new StringBuilder(0x200);
            StringBuilder szTwn = new StringBuilder(0x200);
            StringBuilder szTwnExt = new StringBuilder(0x200);
            List<ZipCodeEntity> list = new List<ZipCodeEntity>();
            // flag starts at 1 to enter the loop, which ends when SeparateAddress returns 0; the
            // entity built from that final call is still added if its address is non-empty.
            while (flag != 0)
            {
                ZipCodeEntity zipCode = new ZipCodeEntity();
                flag = SeparateAddress(address, szZip5, szZip7, szKen, szCty1, szCty2, szTwn, szTwnExt);
                zipCode.Zip7Code = szZip7.ToString();
                zipCode.Zip5Code = szZip5.ToString();
                zipCode.Zip7Code = szZip7.ToString();
                zipCode.Todofuken = szKen.ToString();
                // The two municipality buffers go into Shityoson and the town buffers into Tyoiki,
                // so Adress reads Ken, Cty1, Cty2, Twn, TwnExt in that order.
                zipCode.Shityoson = szCty1.ToString() + szCty2.ToString();
                zipCode.Tyoiki = szTwn.ToString() + szTwnExt.ToString();
                // A pass whose parts are all empty adds nothing to the list.
                if (Operators.CompareString(zipCode.Adress.ToString(), "", false) != 0)
                {
                    // The JIS lookup uses the composed address, not the caller's input text.
                    this.GetJisCdByAdress(zipCode.Adress, ref zipCode);
                    list.Add(zipCode);
                }
            }
            return list;
        }

        public List<ZipCodeEntity> GetByZipCd(string szipcd)
        {
            int flag = 1;
            int num2 = 1;
            StringBuilder rStrZip5 = new StringBuilder(0x200);
            StringBuilder rStrZip7 = new StringBuilder(0x200);
            StringBuilder rStrKen = new StringBuilder(0x200);
            StringBuilder rStrCty1 = new StringBuilder(0x200);
            StringBuilder rStrCty2 = new StringBuilder(0x200);
            StringBuilder rStrTwn = new StringBuilder(0x200);
            StringBuilder rStrTwnExt = new StringBuilder(0x200);
            List<ZipCodeEntity> list = new List<ZipCodeEntity>();
            // Removes every hyphen with a binary comparison, e.g. "100-0001" becomes "1000001".
            string strZip = Strings.Replace(szipcd, "-", "", 1, -1, CompareMethod.Binary);
            while (flag != 0)
            {
                ZipCodeEntity zipCode = new ZipCodeEntity();
                // strZip goes by reference, so any value the native side writes back is what the
                // next pass sends.
                flag = GetZipAddress(num2, ref strZip, rStrZip5, rStrZip7, rStrKen, rStrCty1, rStrCty2, rStrTwn, rStrTwnExt);
                // Only the first call passes 1; every later call passes 0.
                if (num2 == 1)
                {
                    num2 = 0;
                }
                zipCode.Zip7Code = rStrZip7.ToString();
                zipCode.Zip5Code = rStrZip5.ToString();
                zipCode.Zip7Code = rStrZip7.ToString();
                zipCode.Todofuken = rStrKen.ToString();
                zipCode.Shityoson = rStrCty1.ToString() + rStrCty2.ToString();
                zipCode.Tyoiki = rStrTwn.ToString() + rStrTwnExt.ToString();
                if (Operators.CompareString(zipCode.Adress.ToString(), "", false) != 0)
                {
                    this.GetJisCdByAdress(zipCode.Adress, ref zipCode);
                    list.Add(zipCode);
                }
            }
            return list;
        }

        /// <summary>
        /// Follows GetByZipCd, but GetZipAddress2 also fills kana buffers, so the kana parts and
        /// AdressKana are set as well.
        /// </summary>
        public List<ZipCodeEntity> GetByZipCd2(string szipcd)
        {
            int flag = 1;
            int num2 = 1;
            StringBuilder strZip5 = new StringBuilder(0x200);
            StringBuilder strZip7 = new StringBuilder(0x200);
            StringBuilder strKen = new StringBuilder(0x200);
            StringBuilder strCty1 = new StringBuilder(0x200);
            StringBuilder strCty2 = new StringBuilder(0x200);
            StringBuilder strTwn = new StringBuilder(0x200);
            StringBuilder strTwnExt = new StringBuilder(0x200);
            StringBuilder strKenK = new StringBuilder(0x200);
            StringBuilder strCty1K = new StringBuilder(0x200);
            StringBuilder strCty2K = new StringBuilder(0x200);
            StringBuilder strTwnK = new StringBuilder(0x200);
            StringBuilder strTwnExtK = new StringBuilder(0x200);
            List<ZipCodeEntity> list = new List<ZipCodeEntity>();
            string str = Strings.Replace(szipcd, "-", "", 1, -1, CompareMethod.Binary);
            while (flag != 0)
            {
                ZipCodeEntity zipCode = new ZipCodeEntity();
                flag = GetZipAddress2(num2, ref str, strZip5, strZip7, strKen, strCty1, strCty2, strTwn, strTwnExt, strKenK, strCty1K, strCty2K, strTwnK, strTwnExtK);
                if (num2 == 1)
                {
                    num2 = 0;
                }
                zipCode.Zip7Code = strZip7.ToString();
                zipCode.Zip5Code = strZip5.ToString();
                zipCode.Zip7Code = strZip7.ToString();
                zipCode.Todofuken = strKen.ToString();
                zipCode.Shityoson = strCty1.ToString() + strCty2.ToString();
                zipCode.Tyoiki = strTwn.ToString() + strTwnExt.ToString();
                // The kana parts are joined the same way as the kanji parts.
                zipCode.TodofukenKana = strKenK.ToString();
                zipCode.ShityosonKana = strCty1K.ToString() + strCty2K.ToString();
                zipCode.TyoikiKana = strTwnK.ToString() + strTwnExtK.ToString();
                if (Operators.CompareString(zipCode.Adress.ToString(), "", false) != 0)
                {
                    this.GetJisCdByAdress(zipCode.Adress, ref zipCode);
                    list.Add(zipCode);
                }
            }
            return list;
        }
    }
}
