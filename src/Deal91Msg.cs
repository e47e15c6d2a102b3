/*
 * Send-only payment request: after the header it writes seven strings in a fixed order (role id,
 * game id, mac, pay channel, item id, pay id, verification value) and logs most of them before
 * closing the buffer.
 */
using UnityEngine;


public class Deal91Msg : NetMsg
{
	// login
	private string roleId = string.Empty;

	// gameid 
	public string gameid;

	// mac
	public string mac = string.Empty;

	// paychannel
	public string paychannel;

	// itemid
	public string itemid;

	// payid
	public string payid;

	// verfy
	public string verfy;


	public Deal91Msg()
		: base()
	{
		m_ID = (ushort)MSG_ID.MSG_ID_91DEAL;
		m_MsgLen = 0;
		m_Secret = 123;
	}

	public override byte[] FomatMsg()
	{
	    NetMsg.BeginFormat();
	    
	    FormatHead();

	    NetMsg.FormatString(roleId);
	    
	    NetMsg.FormatString( gameid);
	    
	    NetMsg.FormatString( mac);
	    
	    NetMsg.FormatString( paychannel);
	    
	    NetMsg.FormatString(itemid);
	    
	    NetMsg.FormatString(payid);

	    NetMsg.FormatString(verfy);
	    
	    // The log lines run before EndFormat and do not touch the buffer; roleId and verfy are
	    // written but not logged.
	    Debug.Log("---------------------------------------------------------------------------");
	    Debug.Log("---------gameid--------- " + gameid);
	    Debug.Log("---------mac------------ " + mac);
	    Debug.Log("---------paychannel---------------" + paychannel);
	    Debug.Log("-------itemid-----------------" + itemid);
	    Debug.Log("---------payid---------------" + payid);
	    
	    return NetMsg.EndFormat();
	}
}
