/*
 * Uses the advzip-based lookup only when AdvZip.dll and AdvZip.dic both exist in the application
 * startup folder or in the system folder. The check runs once, in the constructor. Without the
 * files, both hooks do nothing and callers get empty lists, and ExistDll reports which case
 * applies. Address lookups go to GetByAdress and zip lookups go to GetByZipCd2, which also returns
 * kana.
 */
namespace Norroto.ElriZa.Core.YubinService
{
    using Microsoft.VisualBasic.CompilerServices;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;
    using Norroto.ElriZa.Core.YubinService.Entity;

    public class ZipCodeManagerYubin7<entityType> : ZipCodeManagerBase<entityType> where entityType : ZipCodeEntity
    {
        private const string ADV_ZIP_DIC = "AdvZip.dic";
        private const string ADV_ZIP_DLL = "AdvZip.dll";
        private Yubin7DllManager _dllManager;
        private bool _existDll;

        public ZipCodeManagerYubin7()
        {
            string path = Application.StartupPath;
            string str2 = Environment.GetFolderPath(Environment.SpecialFolder.System);
            // The non-short-circuit | checks both folders, and the result is true if either one
            // holds both files.
            if (this.IsExistDll(path) | this.IsExistDll(str2))
            {
                this._existDll = true;
                this._dllManager = new Yubin7DllManager();
            }
            else
            {
                this._existDll = false;
            }
        }

        protected override void GetByAddress(string address, ref List<ZipCodeEntity> entitylist)
        {
            if (this._existDll)
            {
                entitylist = this._dllManager.GetByAdress(address);
            }
        }

        protected override void GetByZip7Code(string zip7Code, ref List<ZipCodeEntity> entitylist)
        {
            if (this._existDll)
            {
                entitylist = this._dllManager.GetByZipCd2(zip7Code);
            }
        }

        /// <summary>
        /// The path is joined with a backslash, and both files must sit in that same folder.
        /// </summary>
        public bool IsExistDll(string path)
        {
            return (File.Exists(path + @"\AdvZip.dll") & File.Exists(path + @"\AdvZip.dic"));
        }

        public bool ExistDll
        {
            get
            {
                return this._existDll;
            }
        }
    }
}
