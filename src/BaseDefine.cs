using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Tree node for the brace-and-colon format: children are kept both in order (m_Array) and by key
/// (m_Table), and Count tracks how many were added.
/// </summary>
public class MyJsonData
{
	/// <summary>
	/// The m_ table.
	/// </summary>
	public IDictionary<string, MyJsonData> m_Table;
	/// <summary>
	/// The m_ array.
	/// </summary>
	public ArrayList m_Array;
	/// <summary>
	/// The m_ key.
	/// </summary>
	public string m_Key;
	/// <summary>
	/// The m_ pre.
	/// </summary>
	public MyJsonData m_Pre;
	/// <summary>
	/// The m_ is temporary.
	/// </summary>
	public bool m_IsTemp;
	/// <summary>
	/// The count.
	/// </summary>
	public int Count;

    public MyJsonData()
    {
        m_Table = new Dictionary<string, MyJsonData>();
        m_Array = new ArrayList();
    }

    /// <summary>
    /// Tos the json.
    /// </summary>
    /// <returns>
    /// The json.
    /// </returns>
    /// <param name='S'>
    /// S.
    /// </param>
    public StrInfo ToJson (string S)
    {
        // Each call consumes text up to the first of { } : , and dispatches on which one was
        // found.
        StrInfo res = ReadString (S);
        if (res.m_FChar == ':') {
            m_Key = res.m_CStr;
            // A colon means the key is read; the value is parsed as a child, and a braced value
            // flags itself temporary so its entries land on this node instead of a wrapper.
            MyJsonData tempData = new MyJsonData ();
            tempData.m_Pre = this;
			res = tempData.ToJson (res.m_NStr);
            if(!tempData.m_IsTemp)
			{
                m_Array.Add (tempData);
                // Dictionary.Add throws on a repeated key, so duplicate keys at one level abort
                // the parse.
                m_Table.Add (tempData.m_Key, tempData);
                Count++;
            }
        } else if (res.m_FChar == ',') {
            m_Key = res.m_CStr;
            return res;
        } else if (res.m_FChar == '}') {
            m_Key = res.m_CStr;
            return res;
        } else if (res.m_FChar == '{') {
            // A brace node is only a carrier: while parsing its body it adds entries to its parent
            // (or to itself at the root), never a nested level of its own.
            m_IsTemp = true;
            while (res.m_FChar != '}') {
                MyJsonData tempData = new MyJsonData ();
                res = tempData.ToJson (res.m_NStr);
                if (this.m_Pre == null) {
                    m_Array.Add (tempData);
                    m_Table.Add (tempData.m_Key, tempData);
                    Count++;
                } else {
                    m_Pre.m_Array.Add (tempData);
                    m_Pre.m_Table.Add (tempData.m_Key, tempData);
                    m_Pre.Count++;
                }

			}
			// Steps past the separator that follows the closing brace so the caller resumes on the
			// next entry.
			res = ReadString(res.m_NStr);
            return res;
        }
        return res;
    }
    /// <summary>
    /// Reads the string.
    /// </summary>
    /// <returns>
    /// The string.
    /// </returns>
    /// <param name='S'>
    /// S.
    /// </param>
    public StrInfo ReadString (string S)
    {
        StrInfo tempInfo = new StrInfo ();
        // Empty or null input yields a StrInfo with separator '\0', which matches no branch in
        // ToJson.
        if (S == string.Empty || S == null)
            return tempInfo;
        // The whole input is scanned for a separator.
        char[] chars = S.ToCharArray ();
        int i = 0;
        bool inQuote = false;
        for (; i<chars.Length; i++) {
            if (chars [i] == '"')
                inQuote = !inQuote;
            if (!inQuote && (chars [i] == '{' || chars [i] == '}' || chars [i] == ':' || chars [i] == ',')) {
                tempInfo.m_FChar = chars [i];
                break;
            } else {
                tempInfo.m_CStr += chars [i].ToString ();
            }
        }
        // m_NStr stays empty when the separator is the last character or none was found.
        if (i + 1 < chars.Length) {
            tempInfo.m_NStr = S.Substring (i + 1);
        }
        tempInfo.m_CStr = FormatStr (tempInfo.m_CStr);
        return tempInfo;
    }
    /// <summary>
    /// JSON标准化
    /// </summary>
    /// <returns></returns>
    /// <param name="S">S.</param>
    public string FormatStr (string S)
    {
        char[] chars = S.ToCharArray ();
        string formattedStr = string.Empty;
        bool inQuote = false;
        for (int i = 0; i<S.Length; i++) {
            // Drops quotes and the whitespace outside quoted text.
            if (chars [i] == '"') {
                inQuote = !inQuote;
            } else if (inQuote || (chars [i] != '\n' && chars [i] != '\r' && chars[i] != ' ' && chars[i] != '\t')) {
                formattedStr += chars [i].ToString ();
            }
        }
        return formattedStr;
    }
	
	/// <summary>
	/// Converts to string.
	/// </summary>
	/// <returns>
	/// A <see cref="System.String"/> that represents the current <see cref="MyJsonData"/>.
	/// </returns>
	public override string ToString ()
	{
		// Throws if the node has no children.
		return (this.m_Array [0] as MyJsonData).m_Key;
	}
	
	/// <summary>
	/// Gets the <see cref="MyJsonData"/> with the specified key.
	/// </summary>
	/// <param name='prop_name'>
	/// Key.
	/// </param>
	public MyJsonData this [string prop_name] {
		get {
			// Throws KeyNotFoundException for an absent key.
			return this.m_Table[prop_name];
		}
		set {
			
		}
	}	
	/// <summary>
	/// Gets the <see cref="MyJsonData"/> with the specified index.
	/// </summary>
	/// <param name='index'>
	/// Index.
	/// </param>
	public MyJsonData this [int  index] {
		get {
			return this.m_Array[index] as MyJsonData;
		}
		set {
			
		}
	}
}

public class StrInfo {
    public char m_FChar;       //一级分割符 
    public string m_CStr = string.Empty;    //一级分割符前的内容
    public string m_NStr = string.Empty;    //一级分割符后的内容
}	
