// The callers name it Table, RestTipBroad names it GCGame.Table.Table: one class for both.
global using GCGame.Table;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace GCGame.Table
{
    /// <summary>
    /// One table or config file in its ini form: sections (the rows) of key=value lines (the
    /// columns). A missing section or key reads as "".
    /// </summary>
    public class Table
    {
        /// <summary>
        /// Where the downloaded table bundle is; set once the local config has been read.
        /// </summary>
        public static string m_TableBundlePath;

        public Dictionary<string, Dictionary<string, string>> m_File = new Dictionary<string, Dictionary<string, string>>();

        public static void SetTableName()
        {
            m_TableBundlePath = Util.GetDocumentsPath() + "table/table.unity3d";
        }

        public string GetIniData(string section, string key)
        {
            Dictionary<string, string> row;
            string value;
            if (section != null && key != null && m_File.TryGetValue(section, out row) && row.TryGetValue(key, out value))
            {
                return value;
            }
            return string.Empty;
        }

        /// <summary>
        /// The number of sections.
        /// </summary>
        public int GetIniCount()
        {
            return m_File.Count;
        }

        public void AddData(string section, Dictionary<string, string> data)
        {
            m_File.Add(section, data);
        }

        public void SetData(string section, Dictionary<string, string> data)
        {
            m_File[section] = data;
        }

        public void WriteToFile(string path)
        {
            StringBuilder text = new StringBuilder();
            foreach (KeyValuePair<string, Dictionary<string, string>> section in m_File)
            {
                text.Append('[').Append(section.Key).Append("]\n");
                foreach (KeyValuePair<string, string> pair in section.Value)
                {
                    text.Append(pair.Key).Append('=').Append(pair.Value).Append('\n');
                }
            }
            File.WriteAllText(path, text.ToString());
        }
    }
}
