/*
 * Reads and writes public properties by name through reflection, and checks whether any item of a
 * sequence has a property equal to a given value.
 */
using System;
using System.Reflection;
using System.Collections;

namespace Norroto.ElriZa.Core.Utility
{
    /// <summary>
    /// 共通クラス。リフレクション
    /// </summary>
    public class SharedReflection
    {
        /// <summary>
        /// リフレクションでプロパティ値をゲットする
        /// </summary>
        public static object GetProperty(object src, string proName)
        {
            return GetProperty(src, proName, null);
        }

        /// <summary>
        /// リフレクションでプロパティ値をゲットする
        /// </summary>
        public static object GetProperty(object src, string proName, object[] index)
        {
            // GetProperty returns null when the runtime type has no public property of that name,
            // and the next call then throws. index is null for ordinary properties and holds the
            // arguments for an indexer.
            PropertyInfo info = src.GetType().GetProperty(proName);
            return info.GetValue(src, index);
        }

        /// <summary>
        /// リフレクションでプロパティ値をセットする
        /// </summary>
        public static void SetProperty(object src, string proName, object value)
        {
            SetProperty(src, proName, value, null);
        }

        /// <summary>
        /// リフレクションでプロパティ値をセットする
        /// </summary>
        public static void SetProperty(object src, string proName, object value, object[] index)
        {
            PropertyInfo info = src.GetType().GetProperty(proName);
            info.SetValue(src, value, index);
        }

        /// <summary>
        /// リフレクションでリストの指定した項目名、findが存在するかをチェックする
        /// <![CDATA[
        /// 使用例：
        /// 
        /// リストがプロジェクトテーブルの時、IDという項目にfindという文字列が存在するかをチェックする
        /// 
        ///  SharedReflection.IsListKey(projectTable, "ID", find);
        /// ]]>
        /// </summary>
        public static bool IsListKey(System.Collections.IEnumerable list, string name, object find)
        {
            PropertyInfo proInfo = null;
            foreach (object obj in list)
            {
                if (proInfo == null)
                {
                    // The PropertyInfo comes from the first item's runtime type and is reused for
                    // every later item, so all items need that property. An empty sequence returns
                    // false.
                    proInfo = obj.GetType().GetProperty(name);
                }

                // A null item or a null property value throws. Equals is the property value's own,
                // so a boxed int 1 does not equal a boxed long 1.
                if (proInfo.GetValue(obj, null).Equals(find))
                {
                    return true;
                }
            }

            return false;
        }
    }
}
