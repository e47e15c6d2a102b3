/*
 * Connects the challenge panel to its manager when the object wakes. It registers itself as the
 * manager's board and adds the manager to GameUI's game list. It caches four child panel
 * components, swaps three button sprites for created labels and re-skins the shared background
 * sprites. It then hides the panel through the manager.
 */
using UnityEngine;
using System.Collections.Generic;

public class ChallengeSingleBoard : MonoBehaviour {

	public ChallengeTishi m_TZTishi;
	public DingXiangChallenge m_TZDingXiang;
	public ChallengeOver m_TZOver;
	public ChallengeZhaoHuan m_TZZhaoHuan;

	public List<UISprite> m_PubList = new List<UISprite>();

	void Awake () 
	{
		// Doing this in Awake gives the manager its board before any Start method runs.
		ChallengeSingleManager.Get().m_Board = this;
		GameUI.Get().m_GameList.Add(ChallengeSingleManager.Get());

		// FindChild returns null for a missing path, so GetComponent would then throw; each child
		// name must match the hierarchy.
		m_TZTishi = transform.FindChild("ChallengeTiShi").GetComponent<ChallengeTishi>();
		m_TZDingXiang = transform.FindChild("DingXiangChallenge").GetComponent<DingXiangChallenge>();
		m_TZOver = transform.FindChild("Over").GetComponent<ChallengeOver>();
		m_TZZhaoHuan = transform.FindChild("ZhaoHuan").GetComponent<ChallengeZhaoHuan>();

		{//各界面按钮初始化
			Transform trans = transform.FindChild("Over/Button(queding)/Sprite (queding)");
			// A zero scale hides the old button sprite but keeps the button, and the label created
			// on that button takes its place.
			trans.localScale = Vector3.zero;
			MainManager.Get().CretaLabel("lijihuicheng",0,0,transform.FindChild("Over/Button(queding)").gameObject,50105,24);

			trans = transform.FindChild("ChallengeTiShi/Button(no)/Sprite (jujuetiaozhan)");
			trans.localScale = Vector3.zero;
			MainManager.Get().CretaLabel("queding",0,0,transform.FindChild("ChallengeTiShi/Button(no)").gameObject,50154,24);
			
			trans = transform.FindChild("ChallengeTiShi/Button(yes)/Sprite (jieshoutiaozhan)");
			trans.localScale = Vector3.zero;
			MainManager.Get().CretaLabel("quxiao",0,0,transform.FindChild("ChallengeTiShi/Button(yes)").gameObject,50155,24);
		}

		foreach (UISprite sprite in m_PubList)
		{
			sprite.atlas = GameUI.Get().m_PubBGAtlas;
		}

		// These index ranges need at least nine sprites in m_PubList: entries 0–2 get m_BGColor1
		// and 3–8 get m_BGColor2. With fewer entries the loops throw, and any entries past 8 keep
		// their color.
		for (int i=0; i<3; i++)
		{
			m_PubList[i].color = GameUI.Get().m_BGColor1;
		}
		
		for (int i=3; i<9; i++)
		{
			m_PubList[i].color = GameUI.Get().m_BGColor2;
		}
		
		// The panel is hidden only after all setup, so it starts closed.
		ChallengeSingleManager.Get().Show(false);
	}
	
	void Update () {
	
	}
}
