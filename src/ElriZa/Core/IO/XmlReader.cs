/*
 * Loads an XML file into a read-only XPathDocument when constructed and looks up values by element
 * name and id attribute. GetNodeValue searches the whole document and returns the inner XML of the
 * first matching element, or an empty string when none matches.
 */
using System.Xml.XPath;

namespace Norroto.ElriZa.Core.IO
{
    /// <summary>
    /// XMLリーダクラスです。
    /// </summary>
    public class XmlReader : System.IDisposable
    {

        // XMLナビゲーター
        private XPathNavigator _xmlNavi;

        // ***************************************************************)
        // コンストラクト部
        // ***************************************************************)
        public XmlReader(string fpath)
        {
            XPathDocument xmlDoc = new XPathDocument(fpath);

            _xmlNavi = xmlDoc.CreateNavigator();
        }

        // ***************************************************************)
        // メソッド部
        // ***************************************************************)
        // -------------------------------------------------------
        // 処理：指定タグの値を返す
        // -------------------------------------------------------
        public string GetNodeValue(string node, string id)
        {
            // The expression has the form //name[@id='value'], so the element may sit at any
            // depth.
            XPathNodeIterator iterator = (XPathNodeIterator)_xmlNavi.Evaluate("//" + node + "[@id='" + id + "']");

            if (iterator.MoveNext())
            {
                return iterator.Current.InnerXml;
            }
            return "";
        }

        // IDisposable
        public void Dispose()
        {
            // XPathDocument loads the whole file in the constructor, so Dispose only drops the
            // navigator reference.
            _xmlNavi = null;
        }

    }
}
