/*
 * Animates the fame label on the sky state board whenever the displayed fame value changes.
 * UpdateCurrentFame writes the current fame into the label and, when the text differs from the
 * cached fameLabelText and no animation is running, sets isStart. Update then grows and shrinks
 * the label's x and y scale between 23 and 35, stops after 0.4 accumulated seconds, and snaps the
 * label back to a scale of 23.
 */
using System;
using UnityEngine;

public class SkyStateManager : UIBase
{
	private static SkyStateManager m_Manager;//天空排名管理类
	public SkyStateBoard m_SkyStateBoard;
	private bool isMax;
	private bool isStart;
	private float startTime;
	private string fameLabelText = "0";
	/// <summary>
	/// Cleared while an animation runs, so a fame change during it updates the text without
	/// restarting the animation.
	/// </summary>
	private bool isPassTime = true;
	private Vector3 tempScale = new Vector3(23,23,23);
	
	public static SkyStateManager Get() 
	{
		if (m_Manager == null)
		{
			m_Manager = new SkyStateManager();
			m_Manager.Init();
		}
		return m_Manager;
	}

	public override void Init() 
	{
		m_Name = "SkyStateManager";
		m_SrcName = "SkyStateBoard";
	}

	public override void Show(bool isShow)  
	{
		if(!m_is_SendLoad && isShow)
		{
			m_is_SendLoad = true;
			EUI.Get().Load(m_SrcName);
		}
		PrioritySet(isShow);
		if( m_SkyStateBoard != null)
		{
			m_SkyStateBoard.gameObject.SetActiveRecursively(isShow);
			if(isShow)
			{
				UpdateCurrentFame();
			}
		}
	}

	public override void Update()
	{
		// Scale changes by 120/1.2 = 100 units per second, so growing from 23 to 35 takes about
		// 0.12 seconds before the label shrinks back.
		if(isStart)
		{
			startTime += Time.deltaTime;
			if(!isMax)
			{
				tempScale.x += (120 * Time.deltaTime / 1.2f);
				tempScale.y += (120 * Time.deltaTime / 1.2f);
				tempScale.z = 1;
				m_SkyStateBoard.m_fameLabel.gameObject.transform.localScale = tempScale;
				if(tempScale.x >= 35)
				{isMax = true;}
			}
			else
			{
				tempScale.x -= (120 * Time.deltaTime / 1.2f);
				tempScale.y -= (120 * Time.deltaTime / 1.2f);
				tempScale.z = 1;
				m_SkyStateBoard.m_fameLabel.gameObject.transform.localScale = tempScale;
				if(tempScale.x <= 23)
				{isMax = false;}
			}
			// After 0.4 seconds the animation ends whatever its phase, and the scale is reset so a
			// partial pulse leaves no trace.
			if(startTime > 0.4f)
			{
				isStart = false;
				m_SkyStateBoard.m_fameLabel.gameObject.transform.localScale = new Vector3(23,23,23);
				isPassTime = true;
				startTime = 0;
			}
			else
			{
				isPassTime = false;
			}
		}
	}

	/// <summary>
	/// 更新当前魂爵位
	/// </summary>
	public void UpdateCurrentFame()
	{
		if(m_SkyStateBoard != null)
		{
			m_SkyStateBoard.m_fameLabel.text = (GameMain.m_sGameMain.m_Me.m_PlayerData.m_iFame).ToString();
			// Comparing with the cached text means that showing the board again with unchanged
			// fame does not start the animation.
			if(!m_SkyStateBoard.m_fameLabel.text.Equals(fameLabelText))
			{
				fameLabelText = m_SkyStateBoard.m_fameLabel.text;
				if(isPassTime)
				{
					isStart = true;
				}
			}
		}
	}
}
