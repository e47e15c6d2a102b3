/*
 * Drives the continuous-login egg NPC. Start poses the egg animation from coutinuousLoginData, a
 * tap opens the LianXuDengRuJiangLi panel, and the tap effect shows only while canSign is true.
 */
using UnityEngine;

public class T49JinDan : NpcBaseTalk
{
	public T49JinDan() : base()
	{
	}

	public override void Init()
	{
		GameObject gameObject = GameObject.Find("m_dt_egg_wj");
		if (gameObject != null)
		{
			int totalDay = GameMain.m_sGameMain.m_Me.m_Data.coutinuousLoginData.totalDay;
			int curDay = GameMain.m_sGameMain.m_Me.m_Data.coutinuousLoginData.curDay;
			float num = (float)(curDay + 1) / (float)totalDay;
			num = Mathf.Min(num, 1f);
			float num2 = (float)curDay * 1f / (float)totalDay;
			Animation component = gameObject.GetComponent<Animation>();
			// When curDay equals totalDay, or curDay is 0 and canSign is false, the clip uses
			// frames 109–110. Otherwise it is the frame pair ending at 115 +
			// floor(20·curDay/totalDay), so day 3 of 7 gives 122–123.
			if (curDay == totalDay || (curDay == 0 && !GameMain.m_sGameMain.m_Me.m_Data.coutinuousLoginData.canSign))
			{
				component.AddClip(component.clip, "start", 109, 110, false);
			}
			else
			{
				component.AddClip(component.clip, "start", 115 + (int)(20f * num2) - 1, 115 + (int)(20f * num2), false);
			}
			// The rebuilt 'start' clip plays at once.
			component.Play("start");
		}
	}

	public override void ShowUIBoard()
	{
		LianXuDengRuJiangLiManager.Get().Show(true);
	}

	public override void Start()
	{
		base.Start();
		this.m_eDialogType = eNPCDIALOGTYPE.NpcDialogType_Normal;
		this.Init();
		setEggEffectVisible(GameMain.m_sGameMain.m_Me.m_Data.coutinuousLoginData.canSign);
	}

	public static void setEggEffectVisible(bool visible)
	{
		GameObject gameObject = GameObject.Find("dianji_egg");
		if (gameObject != null)
		{
			gameObject.transform.GetChild(0).gameObject.active = visible;
		}
	}
}
