/*
 * Shows the win or loss result panel after a challenge or battleground fight. Show sets the banner
 * sprite, colour and money, fills the report labels for the current map type and blocks other UI
 * input. For the two battleground map types it also restarts a 9-second countdown. Update ticks
 * that countdown through ETimer, SetContent writes the remaining seconds, and OK hides the panel
 * and sends the exit message.
 */
using UnityEngine;

public class ChallengeOver : MonoBehaviour {

    private UILabel m_lblMoney;//钱数
    private UISprite m_sprIconBG;//背景
    private UISprite m_sprIcon;//中间图标
    private UILabel m_lblWin;
    private UILabel m_lblTime;//时间
	
	#region 竞技场战报解释
    private UILabel m_lbl_00;
    private UILabel m_lbl_01;
    private UILabel m_lbl_02;
    private UILabel m_lbl_03;
    private UILabel m_lbl_04;
    private UILabel m_lbl_05;
	#endregion

    private int m_iTimeSpan = 9;//倒计时
    private ETimer m_Timer = new ETimer();
    private int g_iType = (int)NM_ChallengeCmd.CHALLENGE_GAMEOVER;

    void Awake()
    {
        m_lblMoney = transform.FindChild("Label").GetComponent<UILabel>();
        m_sprIconBG = transform.FindChild("Sprite(bg)").GetComponent<UISprite>();
        m_sprIcon = transform.FindChild("Sprite(shengli)").GetComponent<UISprite>();
        m_lblTime = transform.FindChild("Label_timer").GetComponent<UILabel>();
		
		#region 竞技场战报解释
        m_lbl_00 = transform.FindChild("Label_0").GetComponent<UILabel>();
        m_lbl_01 = transform.FindChild("Label_1").GetComponent<UILabel>();
        m_lbl_02 = transform.FindChild("Label_2").GetComponent<UILabel>();
        m_lbl_03 = transform.FindChild("Label_3").GetComponent<UILabel>();
        m_lbl_04 = transform.FindChild("Label_4").GetComponent<UILabel>();
        m_lbl_05 = transform.FindChild("Label_5").GetComponent<UILabel>();
		#endregion

        // Sends SetLabel with the shared font to this object and all its children.
        // DontRequireReceiver lets children without a SetLabel method be skipped.
        gameObject.BroadcastMessage("SetLabel", GameUI.Get().m_MyFont, SendMessageOptions.DontRequireReceiver);
    }

    void Update()
    {
        // Once m_iTimeSpan reaches 0 the timer is stopped and this check fails, so the label stays
        // at 0 until Show restarts the countdown.
        if (m_iTimeSpan > 0 && m_Timer.TimePass(1.0f))
        {
            m_iTimeSpan--;
            if (m_iTimeSpan == 0)
            {
                m_Timer.Stop();
            }
            SetContent(g_iType);
        }

    }
    //type == 10 赢了
    //type == 11 输了
    public void Show(bool isShow , int type, int money)
    {
        // g_iType is stored so that Update keeps refreshing the countdown label for the same
        // result type.
        ChallengeSingleManager.Get().m_isOpen = isShow;
        gameObject.SetActiveRecursively(isShow);
        g_iType = type;
        if(isShow)
        {
            ForbidOperate.Get().ForbidOtherOperate(gameObject, true);
            if (m_sprIconBG == null) return;
            if (LiXiangJinJiDiRenManager.Get().mbd != null)
            {
                LiXiangJinJiDiRenManager.Get().mbd.IsShowZhandouzhong(false);
            }
            // The type equal to CHALLENGE_GAMEOVER is treated as a win and the next value as a
            // loss. Any other type leaves the banner and report labels as they were.
            if (type == (int)NM_ChallengeCmd.CHALLENGE_GAMEOVER)
            {
                 m_sprIconBG.color = Color.red;
                m_sprIcon.spriteName = "shengli";
                m_sprIcon.transform.localScale = new Vector3(86, 213, 1);
				#region 竞技场战报解释
				// The win texts for labels 1 and 2 are set before SetShowGameOverLabel(false),
				// which only changes label 0's text and the label sizes, so those texts are kept.
				if(GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_OFFLINEBATTLEGROUND)
				{
					m_lbl_01.text = string.Format(GameUI.Get().GetDicText(34055), AthleticsHonourCellBaseData.m_MeHonourGrade);
					m_lbl_02.text = string.Format(GameUI.Get().GetDicText(34056), AthleticsHonourCellBaseData.m_MeRewardYuanqi);
					SetShowGameOverLabel(false);
				}
				else if(GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_BATTLEGROUND)
				{
					m_lbl_01.text = GameUI.Get().GetDicText(34058);
					m_lbl_02.text = GameUI.Get().GetDicText(34059);
					SetShowGameOverLabel(false);
				}
				#endregion
            }
            else if (type == (int)NM_ChallengeCmd.CHALLENGE_GAMEOVER + 1)
            {
                 m_sprIconBG.color = new Color(60.0f / 255, 126.0f / 255, 122.0f / 255, 1f);
                m_sprIcon.spriteName = "shibai";
                m_sprIcon.transform.localScale = new Vector3(106, 147, 1);
				#region 竞技场战报解释
				if(GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_OFFLINEBATTLEGROUND)
				{
					// SetShowGameOverLabel(true) runs first here because it fills labels 0, 1, 4
					// and 5 but not 2 and 3, which are written afterwards.
					SetShowGameOverLabel(true);
					m_lbl_02.text = GameUI.Get().GetDicText(34050);
					m_lbl_03.text = GameUI.Get().GetDicText(34051);
				}
				else if(GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_BATTLEGROUND)
				{
					SetShowGameOverLabel(true);
					m_lbl_02.text = GameUI.Get().GetDicText(34060);
					m_lbl_03.text = GameUI.Get().GetDicText(34050);
				}
				#endregion
            }
            m_lblMoney.text = "" + money;
			// Other map types show no countdown, and both m_iTimeSpan and the timer are left
			// untouched.
			if(GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_BATTLEGROUND || GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_OFFLINEBATTLEGROUND)
			{
	            m_iTimeSpan = 9;        //时间
	            m_Timer.Stop();
	            m_Timer.Start();
	            SetContent(type);
			}
        }
    }
	#region 竞技场战报解释
    /// <summary>
    /// Switches the report layout. true shows the five lower labels at scale 24 with the loss
    /// texts. false hides labels 3 to 5 by scaling them to zero and sets labels 1 and 2 to scale
    /// 26.
    /// </summary>
    private void SetShowGameOverLabel(bool isShow)
    {
		if(isShow)
		{
			m_lbl_01.transform.localScale = new Vector3(24, 24, 1);
			m_lbl_02.transform.localScale = new Vector3(24, 24, 1);
			m_lbl_03.transform.localScale = new Vector3(24, 24, 1);
			m_lbl_04.transform.localScale = new Vector3(24, 24, 1);
			m_lbl_05.transform.localScale = new Vector3(24, 24, 1);

			m_lbl_02.transform.localPosition = new Vector3(-60, 50, -3);
			
			m_lbl_00.text = GameUI.Get().GetDicText(34048);
			m_lbl_01.text = GameUI.Get().GetDicText(34049);
			m_lbl_04.text = GameUI.Get().GetDicText(34052);
			m_lbl_05.text = GameUI.Get().GetDicText(34053);
		}
		else
		{
			m_lbl_00.text = GameUI.Get().GetDicText(34054);
			m_lbl_01.transform.localScale = new Vector3(26, 26, 0);
			m_lbl_02.transform.localScale = new Vector3(26, 26, 0);
			m_lbl_02.transform.localPosition = new Vector3(-60, 40, -3);
			m_lbl_03.transform.localScale = Vector3.zero;
			m_lbl_04.transform.localScale = Vector3.zero;
			m_lbl_05.transform.localScale = Vector3.zero;
		}
    }
	#endregion
    //设置挑战内容
    private void SetContent(int type)
    {
        if (type == (int)NM_ChallengeCmd.CHALLENGE_GAMEOVER)
        {
            m_lblTime.text = m_iTimeSpan.ToString();
        }
        else if (type == (int)NM_ChallengeCmd.CHALLENGE_GAMEOVER + 1)
        {
            m_lblTime.text = m_iTimeSpan.ToString();
        }
    }
    private void OK()
    {
        // Hides the panel with type 0 and money 0, then tells the server to leave the challenge.
        Show(false, 0,0);
        SendChallengeExitMsg m = new SendChallengeExitMsg();
        m.Send();
    }
}
