/*
 * Shows a new challenge notice, but only while the athletics feature is enabled. UnFomatMsg reads
 * a type byte, a GUID and a name. For type 0, Execute queues a formatted announcement and, for
 * another player's GUID, turns on the JingJi button. For any nonzero type, it opens the TZTiShi
 * prompt with that GUID and name.
 */
using System;

using UnityEngine;

public class RecvNewChallengeMsg : NetMsg
{
    private byte type;
    private long guid;
    private string name;
    
    public RecvNewChallengeMsg()
    {
        m_ID = 921;
        m_MsgLen = 0;
        m_Secret = 567;
    }    
    
    public override NetMsg Clone()
    {
        return new RecvNewChallengeMsg();
    }
    

    
    public override void Execute(byte[] Data, int Index, int Cnt)
    {
    	UnFomatMsg(Data,  Index,  Cnt);
    	if (AthleticsHonourManager.AthleticsEnable() == false)
            return;
    	if(type == 0)
    	{
	    	AfficheManager.Get().AfficheQueue(string.Format(GameUI.Get().GetDicText(10058), name), 0);
	   		// The hero's own challenge still gets the announcement, but no button.
	   		if (guid != GameMain.m_sGameMain.m_Me.GetGUID())
       			MainManager.Get().SetJingJiBut(true, guid);
		}
		else
		{
			ChallengeSingleManager.Get().ShowTZTiShi(true, guid, name);
		}
        
    }
    
    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();
        type        		= NetMsg.UnFormatByte();
        guid				= NetMsg.UnFormatInt64();
        name				= NetMsg.UnFormatString();
        NetMsg.EndUnFormat();
    }
}
