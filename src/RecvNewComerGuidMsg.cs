/*
 * Drives the newcomer guide from an index sent by the server. UnFomatMsg reads the index byte,
 * writes it straight into the hero's data, then reads a flag. For a nonzero index, Execute stores
 * it in NewComerGuideManager and then either calls Guide at once or wraps a callback in a
 * LoadCommond. The world map, VIP and prays callbacks return false without calling Guide unless
 * their board exists and is active. FomatMsg sends the index back as one byte after the head.
 */
using UnityEngine;

public class RecvNewComerGuidMsg : NetMsg
{
    public byte m_index;
    public int flag;
    public RecvNewComerGuidMsg()
    {
		m_ID = 904;
		m_MsgLen = 0;
		m_Secret = 123;
    }
    
    public override NetMsg Clone()
    {
        return new RecvNewComerGuidMsg();
    }
	
	public override void Execute(byte[] Data, int Index, int Cnt)
    {
    	UnFomatMsg(Data,  Index,  Cnt);
        // Index 0 skips all of the guide handling below.
        if (m_index != 0)
        {  
            NewComerGuideManager.Get().m_GuideIndex = m_index;
            if (m_index == 1)
            {
                LoadCommond lc = new LoadCommond(LoadAnnouncement);
            }
            else
            {
                if (m_index == 3)
                {
                    LoadCommond lc = new LoadCommond(LoadMap);
                }
                else if (m_index == 10)
                {
                    LoadCommond lc = new LoadCommond(LoadMap2);
                }
                else if (m_index == 5)
                {
                }
                else if (m_index == 14)
                {
                    LoadCommond lc = new LoadCommond(Load_USERGUIDE_RECRUITPARTNER);
                }
                else if(m_index == 22)
                {
                	// Index 22 calls Guide directly, without a LoadCommond, the same way the
                	// default branch does.
                	NewComerGuideManager.Get().Guide(22,1);
                }
                else if(m_index == 4)
                {
                	LoadCommond lc = new LoadCommond(Load_ENTERCOPYSCENE);
                }
                else if(m_index ==21)
                {
                	LoadCommond lc = new LoadCommond(LoadVip);
                }
                else if (m_index == 13)
                {
                    LoadCommond lc = new LoadCommond(LoadPrays);
                }
                else
                {
                    // Any other index, say 7, calls Guide(7, 1) directly. Index 5 is matched above
                    // and does nothing beyond setting m_GuideIndex.
                    NewComerGuideManager.Get().Guide(m_index, 1);
                }
            }
        }     
    }
    
    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();
        m_index			= NetMsg.UnFormatByte();
        // The hero's m_iNewComerIndex is set during decoding, before Execute runs, and for every
        // index including 0.
        GameMain.m_sGameMain.m_Me.m_Data.m_iNewComerIndex = m_index;
        flag            = NetMsg.UnFormatInt();
        NetMsg.EndUnFormat();
    }
    
    public override byte[] FomatMsg()
    {
        NetMsg.BeginFormat();
        //the relevant data should format
        FormatHead();
        NetMsg.FormatByte(m_index);
        return NetMsg.EndFormat();
    }

    private bool LoadVip()
    {
        // The test is true when mbd is null or its component is inactive; either way, Guide(21, 1)
        // is not called and false is returned.
        if ((Object)MusterManager.Get().mbd == (Object)null || (Object)MusterManager.Get().mbd != (Object)null && !((Component)MusterManager.Get().mbd).active)
            return false;
        NewComerGuideManager.Get().Guide(21, 1);
        return true;
    }
    
    private bool LoadPrays()
   {
        if ((Object) MainManager.Get().m_Broad == (Object) null || (Object) MainManager.Get().m_Broad != (Object) null && !((Component) MainManager.Get().m_Broad).active)
              return false;
        NewComerGuideManager.Get().Guide(13, 1);
        return true;
    }

    private bool LoadMap2()
   {
        // This is the same board check as LoadMap, on the world map board's game object, but it
        // starts guide step 10 instead of 3.
        if ((Object) MapManager.Get().m_WorldMapBroad == (Object) null || (Object) MapManager.Get().m_WorldMapBroad != (Object) null && !((Component) MapManager.Get().m_WorldMapBroad).gameObject.active)
          return false;
        NewComerGuideManager.Get().Guide(10, 1);
      return true;
    }
    
    /// <summary>
    /// Unlike the board callbacks, this callback and the recruit and announcement callbacks always
    /// start their step and return true.
    /// </summary>
    private bool Load_ENTERCOPYSCENE()
    {
		NewComerGuideManager.Get().Guide(4, 1);
    	return true;
    }
  
	private bool LoadMap()
   {
        if ((Object) MapManager.Get().m_WorldMapBroad == (Object) null || (Object) MapManager.Get().m_WorldMapBroad != (Object) null && !((Component) MapManager.Get().m_WorldMapBroad).gameObject.active)
          return false;
        NewComerGuideManager.Get().Guide(3, 1);
      return true;
    }

    private bool Load_USERGUIDE_RECRUITPARTNER()
  	{
        NewComerGuideManager.Get().Guide(14, 1);
      return true;
    }
 
    private bool LoadAnnouncement()
    {
        NewComerGuideManager.Get().Guide(1, 1);
        return true;
    }
}
