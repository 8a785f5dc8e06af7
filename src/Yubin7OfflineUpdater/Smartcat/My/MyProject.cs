/*
 * Provides one shared MyApplication and one Computer through static properties. MyApplication
 * carries only Info, which is built from the assembly that holds MyProject.
 */
using Microsoft.VisualBasic.ApplicationServices;
using Microsoft.VisualBasic.Devices;

namespace Norroto.Yubin7OfflineUpdater.Smartcat.My
{
    /// <summary>
    /// VBコンパイラが生成していた My.MyProject（Application, Computer）
    /// </summary>
    internal static class MyProject
    {
        private static readonly MyApplication _application = new MyApplication();

        private static readonly Computer _computer = new Computer();

        /// <summary>このプログラムのアプリケーション情報</summary>
        internal static MyApplication Application
        {
            get { return _application; }
        }

        /// <summary>キーボード等のコンピュータ情報</summary>
        internal static Computer Computer
        {
            get { return _computer; }
        }

        /// <summary>
        /// My.Application：Info はこのプログラム(exe)のアセンブリ情報
        /// </summary>
        internal sealed class MyApplication
        {
            /// <summary>
            /// typeof(MyProject).Assembly ties Info to the assembly this class is built into,
            /// whichever process loads it.
            /// </summary>
            private readonly AssemblyInfo _info = new AssemblyInfo(typeof(MyProject).Assembly);

            internal AssemblyInfo Info
            {
                get { return _info; }
            }
        }
    }
}
