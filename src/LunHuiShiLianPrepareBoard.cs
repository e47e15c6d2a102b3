/*
 * Shows the pre-start panel of an instance. It switches its buttons, tips and countdown by the
 * manager's prepare state and special state, and counts the shared prepare time down each frame.
 * Start registers the board with its manager, adds that manager to GameUI's game list, applies the
 * font and draws the first state. UpdateUI is public, so it can redraw when the state changes. In
 * READY it starts eTimer, which Update polls to refresh the countdown label; in INFIGHTING it
 * stops the timer and hides the board through the manager.
 */
#define ALLIN
using UnityEngine;

public class LunHuiShiLianPrepareBoard : MonoBehaviour {
	public GameObject	m_startObj;
	public GameObject	m_inviteObj;
	public GameObject	PrepareObjs;
	
	public UILabel		m_daojishiLabel;
	public UILabel		m_tipsLabel;
	public UISprite 	m_daojishiSprite;
	public UILabel		m_inviteLabel;
	
	/// <summary>
	/// eTimer paces the countdown text refreshes, and interval is the number of seconds between
	/// refreshes.
	/// </summary>
	private ETimer eTimer=new ETimer();
	private float interval=0.5f;

	// Use this for initialization
	void Start () {
		LunHuiShiLianPrepareManager.Get().m_Board = this;
		GameUI.Get().m_GameList.Add(LunHuiShiLianPrepareManager.Get());

		SetFont();
		
		UpdateUI();
		
		(base.collider as BoxCollider).center = new Vector3(0,0,0);
		(base.collider as BoxCollider).size = new Vector3(0,0,0);
		
		// The template sprites on both buttons are scaled to zero and replaced by labels built
		// through CretaLabel, each given a dictionary text id and size 24.
		Transform trans1 = this.transform.FindChild("Invite Button/Sprite (kaishifuben)");
		trans1.localScale = Vector3.zero;
		MainManager.Get().CretaLabel("kaishifuben",0,0,this.transform.FindChild("Invite Button").gameObject,50103, 24);
		
		Transform trans2 = this.transform.FindChild("Start Button/Sprite (kaishifuben)");
		trans2.localScale = Vector3.zero;
		MainManager.Get().CretaLabel("yaoqing",0,0,this.transform.FindChild("Start Button").gameObject,50104, 24);
	}
	
	#region Init
	private void SetFont(){
		gameObject.BroadcastMessage("SetLabel",GameUI.Get().m_MyFont,SendMessageOptions.DontRequireReceiver);
	}
	#endregion
	
	public void UpdateUI()
	{
		// Only the NORMAL, READY and INFIGHTING states change anything. In the first two, the tip
		// and the visible buttons depend on the special state, and any other special state only
		// clears the tip.
		switch(LunHuiShiLianPrepareManager.Get().m_Data.m_prepareState)
		{
		case BP_INSTANCE_STATE.INSTANCESTATE_NORMAL:
			{
				if(LunHuiShiLianPrepareManager.Get().m_Data.m_spcState == TeamWorkMapSpcState.SPCSTATE_NORMAL)
				{
					PrepareObjs.SetActive(false);
					m_startObj.SetActive(true);
					m_inviteObj.SetActive(true);
					m_daojishiSprite.gameObject.SetActive(false);
					m_daojishiLabel.gameObject.SetActive(false);
					
					m_tipsLabel.text = GameUI.Get().GetDicText(26058);
				}
				else if(LunHuiShiLianPrepareManager.Get().m_Data.m_spcState == TeamWorkMapSpcState.SPCSTATE_START)
				{
					PrepareObjs.SetActive(true);
					m_startObj.SetActive(false);
					m_inviteObj.SetActive(true);
					m_daojishiLabel.gameObject.SetActive(false);
					m_daojishiSprite.gameObject.SetActive(false);
					
					m_tipsLabel.text = GameUI.Get().GetDicText(26059);
				}
				else
				{
					m_tipsLabel.text = string.Empty;
				}
			}
			break;
		case BP_INSTANCE_STATE.INSTANCESTATE_READY:
			{
				if(LunHuiShiLianPrepareManager.Get().m_Data.m_spcState == TeamWorkMapSpcState.SPCSTATE_NORMAL)
				{
					PrepareObjs.SetActive(false);
					m_startObj.SetActive(true);
					m_inviteObj.SetActive(false);
					// Only this branch shows the countdown label, and Update counts down only
					// while that label is active.
					m_daojishiLabel.gameObject.SetActive(true);
					m_daojishiSprite.gameObject.SetActive(true);
					
					m_tipsLabel.text = GameUI.Get().GetDicText(26060);
				}
				else if(LunHuiShiLianPrepareManager.Get().m_Data.m_spcState == TeamWorkMapSpcState.SPCSTATE_START)
				{
					PrepareObjs.SetActive(true);
					m_startObj.SetActive(false);
					m_inviteObj.SetActive(false);
					m_daojishiSprite.gameObject.SetActive(false);
					m_daojishiLabel.gameObject.SetActive(false);
					
					m_tipsLabel.text = GameUI.Get().GetDicText(26059);
				}
				else
				{
					m_tipsLabel.text = string.Empty;
				}
				eTimer.Start();
			}
			break;
		case BP_INSTANCE_STATE.INSTANCESTATE_INFIGHTING:
			{
				m_daojishiLabel.text = string.Empty;
				m_tipsLabel.text = string.Empty;
				eTimer.Stop();
				
				LunHuiShiLianPrepareManager.Get().Show(false);			
			}
			break;
		default:
			break;
		}
	}
	// Update is called once per frame
	void Update () {
		// The countdown is written into the shared manager data, so it decreases only while the
		// label is visible. The label shows truncated seconds, e.g. 9.7 shows as 9, refreshed each
		// time 0.5 seconds have passed.
		if(m_daojishiLabel.gameObject.active)
		{
			LunHuiShiLianPrepareManager.Get().m_Data.m_prepareTime -= Time.deltaTime;
			if(LunHuiShiLianPrepareManager.Get().m_Data.m_prepareTime <= 0.0f)
			{
				m_daojishiLabel.text = string.Empty;
				eTimer.Stop();
				
			}
			
			if(eTimer.TimePass(interval))
			{
				eTimer.Stop();
				m_daojishiLabel.text = ((int)LunHuiShiLianPrepareManager.Get().m_Data.m_prepareTime).ToString();
				eTimer.Start();
			}
		}
	}
	public void ResetUI()
	{
		eTimer.Stop();
	}
}
