/*
 * Holds one ApplicationBase and one Computer, created once per process, and hands out those same
 * instances through static properties.
 */
using Microsoft.VisualBasic.ApplicationServices;
using Microsoft.VisualBasic.Devices;

namespace Norroto.ElriZa.Core.My
{
    /// <summary>
    /// VBコンパイラが生成していた My.MyProject（Application, Computer）
    /// </summary>
    internal static class MyProject
    {
        private static readonly ApplicationBase _application = new ApplicationBase();

        private static readonly Computer _computer = new Computer();

        /// <summary>実行中のアプリケーション情報</summary>
        internal static ApplicationBase Application
        {
            get { return _application; }
        }

        /// <summary>キーボード等のコンピュータ情報</summary>
        internal static Computer Computer
        {
            get { return _computer; }
        }
    }
}
