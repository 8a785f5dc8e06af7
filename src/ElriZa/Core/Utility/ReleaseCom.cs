/*
 * Wraps one object and, on Dispose, releases it if it is a COM object, then clears the field so
 * any further Dispose call does nothing.
 */
using System;

namespace Norroto.ElriZa.Core.Utility
{
    // Excel の ワークシート解放用クラス
    public class ReleaseCom : IDisposable
    {
        private object _com = null;


        public ReleaseCom(object com)
        {
            this._com = com;
        }


        public object Com
        {
            get
            {
                return _com;
            }
        }

        public void Dispose()
        {
            if (_com != null)
            {
                try
                {
                    if (System.Runtime.InteropServices.Marshal.IsComObject(_com))
                    {
                        int count = 0;
                        // ReleaseComObject returns the remaining reference count, so looping until
                        // it reaches zero drops every reference the runtime wrapper holds, not
                        // just one.
                        do
                        {
                            count = System.Runtime.InteropServices.Marshal.ReleaseComObject(_com);
                        }
                        while (count > 0);
                    }
                }
                finally
                {
                    // 一度だけ解放を行うように
                    _com = null;
                }
            }
        }
    }
}
