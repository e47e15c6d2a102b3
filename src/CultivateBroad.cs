/*
 * Shows one of three views chosen by m_CultiData.m_cultiState: 0 is the begin view, 1 a slider
 * mini-game and 2 the finish view. In state 1, Update drains the slider on m_eTimer2 ticks and
 * each Space press raises it. Reaching 1 calls CultivateManager.FinishCulti and stops the timer.
 * ShowOpenBox shows an opened box until m_eTimer passes its time; Update then hides the box and
 * re-runs InitClose. Button sprite names end in 1–3 for the active normal, hover and pressed looks
 * and in 4 for the grey look.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class CultivateBroad : MonoBehaviour 
{

	/// <summary>
	/// Taken from CultivateManager in Start. Update, InitClose and the button logic read its state,
	/// counters and id.
	/// </summary>
	public CultivateData m_CultiData;
	public UIFont font;
	public GameObject m_BeginObj;
	public UIImageButton m_StartImageBtn;
	public UISprite m_ModelSprite;
	public GameObject m_DoingObj;
	public UISlider m_Slider;
	public UIFilledSprite m_foreFilledSprite1;
	public UIFilledSprite m_foreFilledSprite2;
	public GameObject m_FinishObj;
	public GameObject m_BoxObj;
	public GameObject m_OpenBoxObj;
	public GameObject m_LightObj;
	public UIImageButton m_CallImageBtn;
	public UIImageButton m_RefreshImageBtn;
	public UILabel m_RemainLabel;
	public UILabel m_IntroLabel;
	public List<UISprite> m_headsList = new List<UISprite>();
	public ETimer m_eTimer = new ETimer();
	public ETimer m_eTimer2 = new ETimer();
	public Table m_cultivateTable;
	private Table m_globalconfTable;
	/// <summary>
	/// The opened box shows for 5 s. The slider loses 0.01 on each 0.05 s tick and gains 0.07 per
	/// Space press. Starting from 0 with no drain, 15 presses are needed, since 14 × 0.07 = 0.98
	/// and 15 × 0.07 = 1.05.
	/// </summary>
	private float m_openboxtime = 5;
	private float m_decreasetime = 0.05f;
	private float m_decreasevalue = 0.01f;
	private float m_increasevalue = 0.07f;

	void Start () 
	{
		font = GameUI.Get().m_MyFont;
		CultivateManager.Get().m_Cultibd = this;
		m_CultiData = CultivateManager.Get().m_CultiData;
		GameUI.Get().m_GameList.Add(CultivateManager.Get());
		gameObject.GetComponent<UIAnchor>().uiCamera =	GameUI.Get().m_UICamera;
		
		m_cultivateTable = TableManager.Get().GetTableFrom("cultivateinfo");
		m_globalconfTable = TableManager.Get().GetTableFrom("globalconf");
		// Convert.ToInt32 throws if the config value is not a numeric string.
		m_CultiData.m_callNvWaCost = Convert.ToInt32(m_globalconfTable.GetIniData("ShuangXiuVocation","Value"));
		m_IntroLabel.text = GameUI.Get().GetDicText(36000);
		
		SetFont();		
		m_RemainLabel.text = m_CultiData.m_remainTimes.ToString();
		m_OpenBoxObj.active = false;
		ActiveHead();
		InitClose();
		ForbidOperate.Get().ForbidOtherOperate(gameObject,true);
	}
	
	void SetFont()
	{
        gameObject.BroadcastMessage("SetLabel", font, SendMessageOptions.DontRequireReceiver);
        gameObject.BroadcastMessage("SetLabelSize", 22, SendMessageOptions.DontRequireReceiver);
	}
	
	public void InitClose()
	{
		// Any other state value leaves the views as they are.
		switch(m_CultiData.m_cultiState)
		{
		case 0:
			NormalUI();
			break;
		case 1:
			StartUI();
			break;
		case 2:
			FinishUI();
			break;
		}
	}
	
	void Update()
	{
		// After the opened box has shown for m_openboxtime, it is hidden and the view is rebuilt.
		// NormalUI would not run while the box was active.
		if(m_OpenBoxObj.active)
		{
			if(m_eTimer.TimePass(m_openboxtime))
			{
				m_eTimer.Stop();
				m_OpenBoxObj.active = false;
				InitClose();
			}
		}
		if(m_CultiData!=null)
		{
			if(m_CultiData.m_cultiState == 1)
			{
				// The slider drains one step each time m_eTimer2 reports that 0.05 s have passed.
				if(m_eTimer2.TimePass(m_decreasetime))
				{
					DecreaseSlider();
				}
				if(Input.GetKeyDown(KeyCode.Space))
				{
					IncreaseSlider();
				}
			}
		}
	}
	
	private void NormalUI()
	{
		// While the opened box is showing, the begin view is left alone. Update calls InitClose
		// again once the box closes.
		if(m_OpenBoxObj.active)
			return;
		if(!m_BeginObj.active)
		{
			m_BeginObj.SetActiveRecursively(true);
		}
		m_DoingObj.SetActiveRecursively(false);
		m_FinishObj.SetActiveRecursively(false);
		m_BeginObj.transform.localScale = Vector3.one;
		m_DoingObj.transform.localScale = Vector3.zero;
		m_FinishObj.transform.localScale = Vector3.zero;
		m_ModelSprite.spriteName = "nv"+m_CultiData.m_cultivateID.ToString();
		m_ModelSprite.MakePixelPerfect();
		ActiveHead();
		// With no remaining times, the start and refresh buttons stay grey.
		if(m_CultiData.m_remainTimes == 0)
		{
			MakeButtonsGrey();
		}
		else
		{
			MakeButtonsWhite();
		}
	}

	private void StartUI()
	{
		// Each time state 1 is shown, the slider restarts at 0 and the drain timer starts.
		m_Slider.sliderValue = 0;
		if(!m_DoingObj.active)
		{
			m_DoingObj.SetActiveRecursively(true);
		}
		m_BeginObj.SetActiveRecursively(false);
		m_FinishObj.SetActiveRecursively(false);
		m_DoingObj.transform.localScale = Vector3.one;
		m_BeginObj.transform.localScale = Vector3.zero;
		m_FinishObj.transform.localScale = Vector3.zero;

		MakeButtonsGrey();
		m_eTimer2.Start();
	}

	private void FinishUI()
	{
		if(!m_FinishObj.active)
		{
			m_FinishObj.SetActiveRecursively(true);
		}
		m_BeginObj.SetActiveRecursively(false);
		m_DoingObj.SetActiveRecursively(false);
		m_FinishObj.transform.localScale = Vector3.one;
		m_BeginObj.transform.localScale = Vector3.zero;
		m_DoingObj.transform.localScale = Vector3.zero;
		m_OpenBoxObj.active = false;

		MakeButtonsGrey();
	}
	
	/// <summary>
	/// Example: "start" with iswhite true gives start1, start2 and start3, and the target shows
	/// start1. With iswhite false all four become start4.
	/// </summary>
	private void SetButtonColor(UIImageButton ib, bool iswhite, string spritename)
	{
		if(iswhite)
		{
			ib.normalSprite = spritename+"1";
			ib.hoverSprite = spritename+"2";
			ib.pressedSprite = spritename+"3";
			ib.target.spriteName = spritename+"1";
		}
		else
		{
			ib.normalSprite = spritename+"4";
			ib.hoverSprite = spritename+"4";
			ib.pressedSprite = spritename+"4";
			ib.target.spriteName = spritename+"4";		
		}
	}
	
	private void SetRefreshBtnColor(bool iswhite)
	{
		SetButtonColor(m_CallImageBtn, iswhite, "call");
		// The refresh button uses the "free" sprites while m_refreshtimes < m_freeRefreshTimes,
		// otherwise "yb". For example, 1 of 3 used gives "free" and 3 of 3 gives "yb".
		if(m_CultiData.m_refreshtimes < m_CultiData.m_freeRefreshTimes)
		{
			SetButtonColor(m_RefreshImageBtn, iswhite, "free");
			return;
		}
		SetButtonColor(m_RefreshImageBtn, iswhite, "yb");
	}

	private void MakeButtonsGrey()
	{
		SetButtonColor(m_StartImageBtn, false, "start");
		SetRefreshBtnColor(false);
	}

	private void MakeButtonsWhite()
	{
		SetButtonColor(m_StartImageBtn, true, "start");
		// For id 6 the call and refresh buttons stay grey while the start button is active.
		if(m_CultiData.m_cultivateID == 6)
		{
			SetRefreshBtnColor(false);
		}
		else
		{
			SetRefreshBtnColor(true);
		}
	}
	
	/// <summary>
	/// Head i is lit and gets the light when i+1 equals m_cultivateID; an id outside 1..Count
	/// lights no head. The button colors then follow m_remainTimes. Start runs InitClose after this
	/// call so the state view can grey them again.
	/// </summary>
	public void ActiveHead()
	{
		for(int i = 0; i < m_headsList.Count; i++)
		{
			if(i+1 == m_CultiData.m_cultivateID)
			{
				m_headsList[i].spriteName = "head"+(i+1).ToString();
				m_LightObj.transform.localPosition = m_headsList[i].transform.localPosition;
			}
			else
			{
				m_headsList[i].spriteName = "head"+(i+1).ToString()+" grey";
			}
		}
		if(m_CultiData.m_remainTimes == 0)
		{
			MakeButtonsGrey();
		}
		else
		{
			MakeButtonsWhite();
		}
	}
	
	public void ShowOpenBox()
	{
		m_BoxObj.SetActiveRecursively(false);
		m_OpenBoxObj.active = true;
		m_eTimer.Start();
	}
	private void DecreaseSlider()
	{
		// The slider drains only while it is below 1, so a full slider stays full. It never goes
		// below 0.
		if(m_Slider.sliderValue < 1f)
		{
			m_Slider.sliderValue -= m_decreasevalue;
			if(m_Slider.sliderValue < 0)
			{
				m_Slider.sliderValue = 0;
			}
		}
	}
	private void IncreaseSlider()
	{
		// Once the slider reaches 1 it is clamped there, the manager is told to finish and the
		// drain timer stops.
		m_Slider.sliderValue += m_increasevalue;
		if(m_Slider.sliderValue >= 1f)
		{
			m_Slider.sliderValue = 1;
			CultivateManager.Get().FinishCulti();
			m_eTimer2.Stop();
		}
	}
}
