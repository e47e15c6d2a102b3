using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Reads the ini text of tables and config files, and holds the game's tables, which come in one
/// bundle (table/table.unity3d in Documents) with a text asset per table.
/// </summary>
public class TableManager
{
    static TableManager m_Instance;

    WWW m_Loader;
    AssetBundle m_Bundle;
    Dictionary<string, Table> m_Tables = new Dictionary<string, Table>();

    public static TableManager Get()
    {
        if (m_Instance == null)
        {
            m_Instance = new TableManager();
        }
        return m_Instance;
    }

    /// <summary>
    /// Sections of "[name]" lines, each followed by its key=value lines; lines starting with ';'
    /// are comments.
    /// </summary>
    public static Dictionary<string, Dictionary<string, string>> ReadFile(string text)
    {
        Dictionary<string, Dictionary<string, string>> file = new Dictionary<string, Dictionary<string, string>>();
        Dictionary<string, string> row = null;
        foreach (string raw in text.Split('\n'))
        {
            string line = raw.Trim();
            if (line.StartsWith("[") && line.EndsWith("]"))
            {
                row = new Dictionary<string, string>();
                file[line.Substring(1, line.Length - 2)] = row;
            }
            else if (row != null)
            {
                AddPair(row, line);
            }
        }
        return file;
    }

    /// <summary>
    /// The key=value lines of one section.
    /// </summary>
    public static Dictionary<string, string> GetTableData(string body)
    {
        Dictionary<string, string> row = new Dictionary<string, string>();
        foreach (string raw in body.Split('\n'))
        {
            AddPair(row, raw.Trim());
        }
        return row;
    }

    static void AddPair(Dictionary<string, string> row, string line)
    {
        int eq = line.IndexOf('=');
        if (eq > 0 && !line.StartsWith(";"))
        {
            row[line.Substring(0, eq).Trim()] = line.Substring(eq + 1).Trim();
        }
    }

    /// <summary>
    /// Starts loading the table bundle; InitOK tells when it is in. Tables handed out before keep
    /// their identity and get the new bundle's rows.
    /// </summary>
    public void Init()
    {
        m_Bundle = null;
        m_Loader = new WWW("file://" + Table.m_TableBundlePath);
    }

    public bool InitOK()
    {
        if (m_Bundle == null && m_Loader != null && m_Loader.isDone)
        {
            if (m_Loader.error != null)
            {
                Debug.LogError("TableManager: " + m_Loader.error);
            }
            m_Bundle = m_Loader.assetBundle;
            m_Loader.Dispose();
            m_Loader = null;
            if (m_Bundle != null)
            {
                foreach (KeyValuePair<string, Table> table in m_Tables)
                {
                    table.Value.m_File = Read(table.Key);
                }
            }
        }
        return m_Bundle != null;
    }

    /// <summary>
    /// The table of that name, the same each time; empty when the bundle has none.
    /// </summary>
    public Table GetTableFrom(string name)
    {
        Table table;
        if (m_Tables.TryGetValue(name, out table))
        {
            return table;
        }
        table = new Table();
        if (!InitOK())
        {
            return table;
        }
        table.m_File = Read(name);
        m_Tables[name] = table;
        return table;
    }

    Dictionary<string, Dictionary<string, string>> Read(string name)
    {
        TextAsset text = m_Bundle.Load(name) as TextAsset;
        return text != null ? ReadFile(text.text) : new Dictionary<string, Dictionary<string, string>>();
    }
}
