/*
 * Starts a purchase, and the request carries only the current login type as a byte. Both the reply
 * layout and its handling depend on LoginData.m_LoginType at the time of receipt. UnFomat reads an
 * order id and a server id for some types, and DealMsg then passes the order to the matching
 * payment SDK, taking price and ids from RechargeManager and the login data.
 */
using System;
using UnityEngine;

public class NM_SPC_PURCHASEMsg : NetMsg
{
	/// <summary>
	/// Set only for login types whose reply carries it; for other types it keeps its previous
	/// value.
	/// </summary>
	public int serverID;

    public NM_SPC_PURCHASEMsg()
    {
        m_ID = (ushort)MSG_ID.NM_SPC_PURCHASE;
        m_MsgLen = 0;
        m_Secret = 0x7B;
    }

    public override byte[] FomatMsg()
    {
		NetMsg.BeginFormat();
		
		FormatHead();

		byte loginType = (byte)LoginData.m_LoginType;
		NetMsg.FormatByte(loginType);

		return NetMsg.EndFormat();
    }

    public override NetMsg Clone()
    {
        return new NM_SPC_PURCHASEMsg();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);

		DealMsg();
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();

		UnFomat();

        NetMsg.EndUnFormat();
    }

	private void UnFomat()
	{
		// The listed types read a 64-bit order id, stored as a string in RechargeManager.m_PPID,
		// then an int server id. uc, QY, 91 and any unlisted type read nothing more, so m_PPID
		// keeps its earlier value.
		switch (LoginData.m_LoginType) 
		{
		case Login_Type.IOS__PP:
		case Login_Type.a_sbdzf:
		case Login_Type.a_s__xm:
		case Login_Type.ios__dj:
		case Login_Type.a_sduok:
		case Login_Type.a_s0086:
		case Login_Type.a_skeke:
		case Login_Type.a_sipay:
		case Login_Type.a_svivo:
		case Login_Type.a_sip00:
		case Login_Type.a_s__dj:
			RechargeManager.Get().m_PPID = NetMsg.UnFormatInt64().ToString();
			serverID = NetMsg.UnFormatInt();
			break;
		case Login_Type.a_s__uc:
			break;
		case Login_Type.IOS__QY:
			break;
		case Login_Type.IOS__91:
			break;
		}
	}

	public void DealMsg()
	{
		Debug.Log ("recv NM_SPC_PURCHASEMsg");
		switch (LoginData.m_LoginType) {
		case Login_Type.IOS__PP:
			// This branch uses the decoded serverID, while the a_s__xm and a_s__dj branches below
			// take the server id from the selected server in the login data.
			PPAppPlatformBonjour.BuyMoney(RechargeManager.Get().m_PPID, RechargeManager.Get().m_BuyPrice.ToString(), serverID, LoginManager.Get().loginData.account);
			break;
		case Login_Type.a_s__uc:
			break;
		case Login_Type.IOS__QY:
			break;
		case Login_Type.IOS__91:
			break;
		case Login_Type.a_s__xm:
			Debug.Log("Order id is " + RechargeManager.Get().m_PPID);
			Debug.Log("Server id is " + LoginManager.Get().loginData.m_sSelect.serverid);
			ObjMe me = GameMain.m_sGameMain.m_Me;
			XiaoMiSDK.setPlayerInfo(me.GetVipLv(),(int)me.GetLevel(),me.GetYuanBao().ToString(),me.GetName(),me.GetGUID().ToString(),LoginManager.Get().loginData.m_sSelect.name);
			XiaoMiSDK.setPayInfo((int)RechargeManager.Get().m_BuyPrice, RechargeManager.Get().m_PPID, LoginManager.Get().loginData.m_sSelect.serverid.ToString());
			XiaoMiSDK.recharge();
			break;
		case Login_Type.a_sbdzf:
			// The cast comes before the multiply, so any fraction in the price is dropped first:
			// 6.5 gives 6, then 600. The two dj branches scale by 10 the same way.
			BaiduPaySDK.recharge (RechargeManager.Get ().m_PPID, 1, (int)RechargeManager.Get ().m_BuyPrice * 100);
			break;
		case Login_Type.a_s__dj:
			Debug.Log("connect a_s__dj recharge ======");
			DJGameSDK.rechargeSDK(RechargeManager.Get().m_PPID, LoginManager.Get().loginData.m_sSelect.serverid.ToString(), (int)RechargeManager.Get().m_BuyPrice * 10);
			break;
		case Login_Type.ios__dj:
			DJGamePlatform.enterRechargeCenterWithCoin((int)RechargeManager.Get().m_BuyPrice*10, RechargeManager.Get().m_PPID, LoginManager.Get().loginData.m_sSelect.serverid.ToString());
			break;
		case Login_Type.a_sduok:
			// int.Parse throws if the globalconf entry is not a plain integer, and that ends this
			// branch before the SDK call.
			int exchangeRate = int.Parse(TableManager.Get().GetTableFrom("globalconf").GetIniData("yuanBaoBiLi", "Value"));
			DuokuSdk.recharge (exchangeRate, GameUI.Get ().GetDicText (10296), RechargeManager.Get ().m_PPID, (int)RechargeManager.Get ().m_BuyPrice, RechargeManager.Get ().m_SellInfo);
			break;
		case Login_Type.a_skeke:
			OppoSdk.recharge (RechargeManager.Get ().m_PPID, serverID.ToString (), (int)RechargeManager.Get ().m_BuyPrice, RechargeManager.Get ().m_SellInfo, GameUI.Get ().GetDicText (10296), LoginManager.Get ().loginData.notifyUrl, RechargeManager.Get ().m_GetGold);
			break;
		case Login_Type.a_sipay:
			IpaySdk.preGettingData();
			// Here the multiply comes before ToString, so the amount is the price times 100 in
			// m_BuyPrice's own numeric type; for example, 6 gives "600".
			IpaySdk.recharge (IpayConfig.appKey, IpayConfig.appId, RechargeManager.Get ().m_productId, RechargeManager.Get ().m_PPID, (RechargeManager.Get ().m_BuyPrice * 100).ToString (), serverID.ToString ());
			break;
		case Login_Type.a_sip00:
			Ip00Sdk.preGettingData();
			Ip00Sdk.recharge (Ip00Config.appKey, Ip00Config.appId, RechargeManager.Get ().m_productId, RechargeManager.Get ().m_PPID, (RechargeManager.Get ().m_BuyPrice * 100).ToString (), serverID.ToString ());
			break;
		case Login_Type.a_svivo:
			// The signature call gets the price unscaled as a string, plus a description made of
			// the gold amount followed by dictionary text 10296.
			VivoSdk.getSignature (VivoConfig.storeId, VivoConfig.appId, VivoConfig.appKey, RechargeManager.Get ().m_PPID, LoginManager.Get ().loginData.notifyUrl, RechargeManager.Get ().m_BuyPrice.ToString (), RechargeManager.Get ().m_GetGold + GameUI.Get ().GetDicText (10296), RechargeManager.Get ().m_SellInfo, string.Empty);
			break;
		case Login_Type.a_s0086:
			Debug.Log("-------- RechargeManager.Get().m_productId =" + RechargeManager.Get().m_productId + ",ppid=" + RechargeManager.Get().m_PPID);
			CMGameSdk.recharge(RechargeManager.Get().m_productId, RechargeManager.Get().m_PPID);
			break;
		}
	}

}
