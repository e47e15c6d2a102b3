/*
 * Holds the records of a version list file, parsed by FileNode, both in file order in m_FileList
 * and by name in m_Dic; SaveFile writes them back in that order.
 */
using System;
using System.IO;
using System.Net.Sockets;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UpdateFile
{
    public  ArrayList        m_FileList;
    public  IDictionary<string, FileNode>  m_Dic;
    
    public UpdateFile()
    {
        m_FileList = new ArrayList();
        m_Dic      = new Dictionary<string, FileNode>();
    }
    
    public bool IsContain(string S)
    {
		bool ret = false;
		if(m_Dic.ContainsKey(S))
		{
			ret = true;
		}
        return ret;
    }
    
    public void LoadFile(string FileName)
    {
        StreamReader SR = new StreamReader(FileName);
        string S = SR.ReadToEnd();
        SR.Close();
        
        LoadString(S);
    }
    
    /// <summary>
    /// Scans for '[' and lets FileNode parse each record; Index then sits on the ']', which the
    /// next pass steps over. Dictionary.Add throws ArgumentException on a duplicate name.
    /// </summary>
    public void LoadString(string S)
    {
        int MaxIndex = S.Length;
        int Index = 0;
        while(Index < MaxIndex)
        {
            if (S[Index] == '[')
            {
                FileNode File = new FileNode();
                Index = File.Create(S,Index,MaxIndex);
               
                m_FileList.Add(File);
                m_Dic.Add(File.m_Name,File);
            }
            else
            {
                ++Index;
            }
        }
    }
    
    /// <summary>
    /// Builds the whole text first and writes it in one call, replacing the file.
    /// </summary>
    public void SaveFile(string FileName)
    {
        string S = string.Empty;
        for (int i = 0; i < m_FileList.Count; i ++)
        {
            S += (m_FileList[i] as FileNode).GetSaveStr();
        }
        StreamWriter SW = new StreamWriter(FileName);
        SW.Write(S);
        SW.Close();
    }

}
