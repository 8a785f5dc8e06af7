/*
 * Wraps XmlSerializer to write an object to a file and read it back. Uses XmlDocument to read or
 * replace the text of one named element in a small XML file. The read helper falls back to a
 * default when the element is absent. The write helper can first create a file holding only an
 * empty root element and can add the element under the root; it then saves the whole document back
 * to the same path.
 */
using System;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using System.IO;


namespace Norroto.ElriZa.Core.Utility
{
    /// <summary>
    /// 共通クラス。IO関連
    /// </summary>
    public class SharedIO
    {
        #region XML

        /// <summary>
        /// オブジェクトをXMLにシリアライズする
        /// </summary>
        /// <param name="fname">XMLファイル名</param>
        /// <param name="stype">対象オブジェクトの型</param>
        /// <param name="sobj">対象オブジェクト</param>
        public static void XmlSerialize(string fname, System.Type stype, object sobj)
        {
            // FileMode.Create overwrites an existing file of that name, and the using block closes
            // the stream even if serialization throws.
            XmlSerializer xms = new XmlSerializer(stype);

            using (FileStream sw = new FileStream(fname, FileMode.Create))
            {
                xms.Serialize(sw, sobj);
            }
        }

        /// <summary>
        /// オブジェクトをXMLからデシリアライズする
        /// </summary>
        /// <param name="fname">XMLファイル名</param>
        /// <param name="stype">対象オブジェクトの型</param>
        /// <returns>デシリアライズされたオブジェクト</returns>
        public static object XmlDeSerialize(string fname, System.Type stype)
        {
            // FileMode.Open throws if the file does not exist. The result is an object of stype,
            // and the caller must cast it.
            XmlSerializer xms = new XmlSerializer(stype);

            using (FileStream sr = new FileStream(fname, FileMode.Open))
            {
                return xms.Deserialize(sr);
            }
        }

        /// <summary>
        /// XmlDocumentからタグ内容を取得する
        /// </summary>
        public static string SimpleXmlDocumentRead(string xml, string tag, string defValue)
        {
            // xml is a file path or URL passed to XmlDocument.Load, not XML text.
            // GetElementsByTagName matches elements of that name at any depth under the root
            // element, and only the first match's text is returned.
            XmlDocument doc = new XmlDocument();

            doc.Load(xml);

            XmlNodeList node = doc.DocumentElement.GetElementsByTagName(tag);

            if (node.Count == 0)
            {
                return defValue;
            }
            else
            {
                return node.Item(0).InnerText;
            }
        }

        public static string SimpleXmlDocumentRead(string xml, string tag)
        {
            return SimpleXmlDocumentRead(xml, tag, null);
        }


        /// <summary>
        /// XmlDocumentへタグ内容を書き込む
        /// </summary>
        /// <remarks>
        /// isFileCreateがTrueで、指定したXMLファイルが存在しない場合はファイルを新規作成して、処理を続ける。
        /// </remarks>
        public static void SimpleXmlDocumentWrite(string xml, string tag, string value, bool isFileCreate, bool isTagCreate)
        {
            //XMLファイルを新規作成
            if ((isFileCreate))
            {
                // The new file holds only an empty root element, so a tag can be written into it
                // only when isTagCreate is also true.
                if ((!File.Exists(xml)))
                {
                    //xmlファイルを作成する処理を記述
                    StringBuilder sb = new StringBuilder();
                    sb.Append("<?xml version='1.0'?>").AppendLine();
                    sb.Append("<root>").AppendLine();
                    sb.Append("</root>");

                    XmlDocument nDoc = new XmlDocument();
                    nDoc.LoadXml(sb.ToString());

                    using (XmlTextWriter sw = new XmlTextWriter(xml, Encoding.GetEncoding("utf-8")))
                    {
                        nDoc.Save(sw);
                    }
                }
            }


            //ドキュメントを開く
            XmlDocument doc = new XmlDocument();
            doc.Load(xml);

            //親ノードを取得する
            XmlElement root = doc.DocumentElement;

            // Matches at any depth count here. Two elements with this name anywhere in the
            // document make the write throw BaseException, whereas the read helper would simply
            // take the first.
            XmlNodeList node = root.GetElementsByTagName(tag);

            //例外チェック１：指定したタグが複数存在する
            if ((node.Count >= 2))
            {
                StringBuilder sb = new StringBuilder();
                sb.Append("SharedIO.SimpleXmlDocumentWriteでエラーが発生しました。").AppendLine();
                sb.Append("指定されたタグが複数存在します。");
                throw new Exceptions.BaseException(sb.ToString(), false);
            }

            //指定したタグがない場合
            if (node.Count == 0)
            {
                //例外チェック２：指定したタグが存在しない
                if (!isTagCreate)
                {
                    StringBuilder sb = new StringBuilder();
                    sb.Append("SharedIO.SimpleXmlDocumentWriteでエラーが発生しました。").AppendLine();
                    sb.Append("指定されたタグが見つかりません。");
                    throw new Exceptions.BaseException(sb.ToString(), false);
                }

                //空の要素を作成
                root.AppendChild(doc.CreateElement(tag));
                // The new element is appended directly under the root, and the list is queried
                // again so that Item(0) refers to it.
                node = root.GetElementsByTagName(tag);
            }

            // Setting InnerText replaces any child elements of the match with a single text node,
            // and the document is then written back over the same file.
            node.Item(0).InnerText = value;
            doc.Save(xml);
        }

        /// <summary>
        /// With both flags false, a missing file or a missing tag makes the call throw instead of
        /// creating it.
        /// </summary>
        public static void SimpleXmlDocumentWrite(string xml, string tag, string value)
        {
            SimpleXmlDocumentWrite(xml, tag, value, false, false);
        }

        #endregion

    }
}
