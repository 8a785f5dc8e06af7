// Stand-in for Yubin7's managed library Yubin7.AdvZip.dll (type AdvanceSoftware.Yubin7.AdvZip.AdvZip),
// with only the members that Norroto.Yubin7OfflineUpdater.Smartcat.Manager.Yubin7Manager calls:
// the constructor, the DictionaryPath property and Dispose. Written from that caller.
using System;

namespace AdvanceSoftware.Yubin7.AdvZip
{
    public class AdvZip : IDisposable
    {
        /// <summary>The folder holding AdvZip.dic.</summary>
        public string DictionaryPath { get; set; }

        public void Dispose()
        {
            DictionaryPath = null;
        }
    }
}
