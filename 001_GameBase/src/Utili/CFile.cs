using System;
using System.Collections.Generic;
using UnityEngine;

namespace Game.Utili
{
    /// <summary>
    /// 表格文件读取
    /// </summary>
    public class CFile
    {
        /// <summary>
        /// Reads the text table Resources/Table/name and returns its fields in order, row after row:
        /// one row a line, its fields split on tabs. As BundleFile.ReadAllString does, empty fields
        /// and blank lines give nothing, and a line starting with '#' is a comment.
        /// "1\tA\r\n#id\tname\r\n2\tB" gives 1, A, 2, B.
        /// </summary>
        /// <param name="name">table name, e.g. "ItemTable"</param>
        /// <returns>the fields; empty when the table is not there</returns>
        public static List<string> LoadUnityText(string name)
        {
            List<string> ret = new List<string>();
            TextAsset text = Resources.Load("Table/" + name, typeof(TextAsset)) as TextAsset;
            if (text == null)
            {
                Debug.LogError("CFile : 没有表格 " + name);
                return ret;
            }

            string[] lines = text.text.Split("\r\n".ToCharArray());
            foreach (string line in lines)
            {
                if (line.Length == 0 || line[0] == '#')
                    continue;

                foreach (string item in line.Split('\t'))
                {
                    if (item.Length == 0)
                        continue;
                    ret.Add(item);
                }
            }
            return ret;
        }
    }
}
