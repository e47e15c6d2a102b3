/*
 * Lets the player pick one of three tiers for an offline reward and confirm it. Awake links the
 * board to RestTipManager and loads four coefficients from the globalconf table. ShowScene then
 * works out the two yuanbao prices from the manager's m_sourceNum, fills the labels and highlights
 * the current tier. DealSelect switches the tier, and DealSure checks the chosen tier's price
 * against the player's yuanbao before sending the choose message. ShowScene must run before
 * DealSure, because the prices that DealSure checks are only set in ShowTipLabel.
 */
using System.Linq;
using UnityEngine;
using GCGame.Table;


//收益领取界面管理状态
public class RestTipBroad : MonoBehaviour
{

    public UILabel[] m_LabelTip;       //文本显示
	public UISprite[] m_SelectSprite;  //按钮组选中效果

    /// <summary>
    /// Also the index of the highlighted entry in m_SelectSprite, so the enum's integer values must
    /// follow that array's order.
    /// </summary>
    public ZazenAwardType m_RewardType = ZazenAwardType.ZAZENAWARDTYPE_NOEXPEND;

    float m_offlineyuanqi1cost;
    float m_offlineyuanqi1got;
    float m_offlineyuanqi2cost;
    float m_offlineyuanqi2got;
    /// <summary>
    /// Prices of the two paid tiers; they stay zero until ShowTipLabel computes them.
    /// </summary>
    int yuanbao1;
    int yuanbao2;

	private void Awake()
	{
        RestTipManager.Get().m_Broad = this;
        GameUI.Get().m_GameList.Add(RestTipManager.Get());

        SetFont();

        GameUI.Get().SetPublicBg(this.transform.FindChild("BgPanel/PublicBgPanel"));

        GCGame.Table.Table table = TableManager.Get().GetTableFrom("globalconf");
        // float.Parse throws if a table value is not a number, which stops the rest of Awake.
        m_offlineyuanqi1cost = float.Parse(table.GetIniData("offlineyuanqi1cost", "Value"));
        m_offlineyuanqi1got = float.Parse(table.GetIniData("offlineyuanqi1got", "Value"));
        m_offlineyuanqi2cost = float.Parse(table.GetIniData("offlineyuanqi2cost", "Value"));
        m_offlineyuanqi2got = float.Parse(table.GetIniData("offlineyuanqi2got", "Value"));

        Transform button = this.transform.FindChild("SureButton/text");
        // The button's own text is shrunk to nothing, and CretaLabel builds the shown label on
        // SureButton instead.
        button.localScale = Vector3.zero;
        MainManager.Get().CretaLabel("queding", 0, 0, this.transform.FindChild("SureButton").gameObject, 50091, 24);

        RestTipManager.Get().Show(true);
    }

    public void ShowScene()
    {
        ShowTipLabel();
        SetSelectSprite();
    }


    private void SetFont()
	{
		gameObject.BroadcastMessage("SetLabel",GameUI.Get().m_MyFont,SendMessageOptions.DontRequireReceiver);
		gameObject.BroadcastMessage("SetLabelSize",22,SendMessageOptions.DontRequireReceiver);
	}

	private void DealSelect(int param)
	{
        this.m_RewardType = (ZazenAwardType)param;
        SetSelectSprite();
	}

	private void DealCloseButton()
	{
        RestTipManager.Get().Show(false);
	}

	private void DealSure()
	{
        // A tier value outside these three cases falls through and sends the message without a
        // price check.
        switch (m_RewardType)
        { 
                case ZazenAwardType.ZAZENAWARDTYPE_NOEXPEND:
                    DealCloseButton();
                    return;

                case ZazenAwardType.ZAZENAWARDTYPE_LOWEXPEND:
                    {
                        // A balance equal to the price passes; only a shortfall stops the send.
                        if (GameMain.m_sGameMain.m_Me.GetYuanBao() - yuanbao1 < 0)
                        {
                            ScreenFlowWordMgr.Get().YuanBaoBuZu();
                            return;
                        }
                    }
                    break;

                case ZazenAwardType.ZAZENAWARDTYPE_HIGHEXPEND:
                    {
                        if (GameMain.m_sGameMain.m_Me.GetYuanBao() - yuanbao2 < 0)
                        {
                            ScreenFlowWordMgr.Get().YuanBaoBuZu();
                            return;
                        }
                    }
                    break;
            }
        // The message carries the tier chosen here (m_RewardType).
        SendNM_SPC_ZAZENOFFLINEAWARDCHOOSEMsg send_msg = new SendNM_SPC_ZAZENOFFLINEAWARDCHOOSEMsg();
        send_msg.Send();
	}

    private void SetSelectSprite()
    {
        
        for (int i = 0; i < this.m_SelectSprite.Length; i++)
        {
            UISprite temp = m_SelectSprite[i];
            // If m_RewardType is outside the array's range, every sprite is turned off.
            if (i == (int)this.m_RewardType)
            {
                temp.enabled = true;
            }
            else
            {
                temp.enabled = false;
            }
        }
    }

    private void ShowTipLabel()
    {
        // Each tier's amount is m_sourceNum times its got coefficient. Its price is that amount
        // times the cost coefficient divided by 1000. Both results are truncated and raised to at
        // least 1. E.g. m_sourceNum 500, got 0.2 and cost 30 give num1 100 and yuanbao1 3.
        int num1 = Mathf.Max(1, (int)(RestTipManager.Get().m_sourceNum * m_offlineyuanqi1got));
        //修改飞升奖励系数1/1000
        yuanbao1 = Mathf.Max(1, (int)(num1 * m_offlineyuanqi1cost / 1000));

        int num2 = Mathf.Max(1, (int)(RestTipManager.Get().m_sourceNum * m_offlineyuanqi2got));
        //修改飞升奖励系数1/1000
        yuanbao2 = Mathf.Max(1, (int)(num2 * m_offlineyuanqi2cost / 1000));

        // NGUI color tags inserted into the dictionary format strings.
        string lanse = "[00EA00]";
        string hongse = "[ff0000]";
        string baise = "[ffffff]";

        this.m_LabelTip[3].text = string.Format(GameUI.Get().GetDicText(10043), baise, lanse, RestTipManager.Get().m_sourceNum.ToString());
        this.m_LabelTip[0].text = GameUI.Get().GetDicText(10044);
        this.m_LabelTip[1].text = string.Format(GameUI.Get().GetDicText(10045), lanse, yuanbao1, hongse, baise, num1);
        this.m_LabelTip[2].text = string.Format(GameUI.Get().GetDicText(10045), lanse, yuanbao2, hongse,baise, num2);
    }

}
