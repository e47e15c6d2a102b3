/*
 * Mini-map markers are kept per object GUID as records holding a sprite name, a shine flag and any
 * created widget. NGUI widgets are created for them under m_Map only while a mini map board is
 * active. ChangeNpcData and ChangeOtherPlayerData choose a MiniMapPlayerTexture name by object
 * type, ChangePlayerData or AddPlayerData store it, and ShowPlayer creates a label for task NPCs
 * or a sprite for the rest. Each scene has its own board, loaded on demand under the current level
 * name and tracked in two scene-keyed dictionaries. ClearMiniMap destroys every widget and record,
 * and OnEnterScene swaps boards when the scene changes.
 */
using UnityEngine;
using System.Collections.Generic;

/*
 * 紫色='purple_'　黄色='yellow_'　红色="red_"　蓝色='blue_' 绿色='green_'
空心圆='_empty_circle'
实心圆='_full_circle
 */

public class MiniMapPlayerTexture
{
	/// <summary>
	/// Sprite names looked up in the atlas copied from m_BasePlayerSprite; for task NPCs the stored
	/// name is the object's name and becomes label text instead.
	/// </summary>
	public const string ME = "blue_full_circle";
	public const string NPC_WORKER = "green_full_circle";
	public const string NPC_WORKER_TASK = "yellow_";
	public const string NPC_MONSTER_NORMAL = "green_full_circle";
	public const string OTHER = "red_empty_circle";
	public const string OTHER_BARRACK = "blue_empty_circle";
	public const string OTHER_TEAMMATE = "team_flag";
	public const string TRANSPORT = "white_empty_circle";
}

/// <summary>
/// One record per GUID; m_Sprite and m_Label stay null until ShowPlayerSprite or ShowPlayerLabel
/// creates the widget.
/// </summary>
public class MiniMapPlayerData
{
	public string m_TexName;
	public bool m_bIsShine;
	public UISprite m_Sprite;
	public UILabel m_Label;
}

public class MiniMapManager : UIBase 
{
	static MiniMapManager m_Manager;
	public MiniMapData m_MiniMapData;
	public MiniMapBroad m_MiniMapBroad;
	public UISprite m_Map;
	public UISprite m_BasePlayerSprite;
	
	/// <summary>
	/// Created in Init, so every marker method needs Init to have run.
	/// </summary>
	Dictionary<long, MiniMapPlayerData> m_PlayerDataDic;
	/// <summary>
	/// A null value means the scene's board was asked for but has not been assigned yet.
	/// </summary>
	public Dictionary<int, MiniMapBroad> m_MiniMapBroadList;
	/// <summary>
	/// True once a load has been requested for that scene, so each scene's board is requested at
	/// most once.
	/// </summary>
	public Dictionary<int, bool> m_MiniMapBroadSendLoadList;
	
	public MiniMapManager()
	{
		
	}
	
	public static MiniMapManager Get()
	{
		if (null == m_Manager)
		{
			m_Manager = new MiniMapManager();
		}
		
		return m_Manager;
	}
	
	public override void Init()
	{
		m_Name = "MiniMapManager";
		// CanvasUI的名字
		m_SrcName = "MiniMapBroad";
		m_PlayerDataDic = new Dictionary<long, MiniMapPlayerData>();
		m_MiniMapBroadList = new Dictionary<int, MiniMapBroad>();
		m_MiniMapBroadSendLoadList = new Dictionary<int, bool>();
		m_MiniMapData = new MiniMapData();
		
		// to pre-load some resource
		EUI.Get().Load("minimapplayerbroad");
	}
	
	public override void Update()
	{
	}
	
	
	/// <summary>
	/// The new record carries no widget, so when the board is active ShowPlayer builds a fresh one
	/// straight away; otherwise it waits for ShowAllPlayer.
	/// </summary>
	public void AddPlayerData(string texName, long guid, bool isShine = false)
	{
		MiniMapPlayerData tmp = new MiniMapPlayerData();
		tmp.m_TexName = texName;
		tmp.m_bIsShine = isShine;
		tmp.m_Sprite = null;
		
		if (m_PlayerDataDic.ContainsKey(guid))
		{
			m_PlayerDataDic[guid] = tmp;
		}
		else
		{
			m_PlayerDataDic.Add(guid, tmp);
		}
		
		// if it's shown, try to create sprite for it
		if (null != m_MiniMapBroad && m_MiniMapBroad.gameObject.active == true)
		{
			ShowPlayer(guid);
		}
	}
	
	public void DeletePlayerData(long guid)
	{
		if (m_PlayerDataDic.ContainsKey(guid))
		{
			if (null != m_PlayerDataDic[guid].m_Sprite)
			{
				GameObject.Destroy(m_PlayerDataDic[guid].m_Sprite.gameObject);	
			}
			m_PlayerDataDic.Remove(guid);
		}
	}
	
	/// <summary>
	/// An existing record is edited in place so its widget survives. A GUID with no record falls
	/// through to AddPlayerData.
	/// </summary>
	public void ChangePlayerData(string texName, long guid, bool isShine = false)
	{
		if (m_PlayerDataDic.ContainsKey(guid))
		{
			m_PlayerDataDic[guid].m_TexName = texName;
			m_PlayerDataDic[guid].m_bIsShine = isShine;
			if (null != m_PlayerDataDic[guid].m_Sprite)
			{	
				MiniMapPlayerBroad tmp = m_PlayerDataDic[guid].m_Sprite.gameObject.GetComponent<MiniMapPlayerBroad>();
				// Only a sprite whose MiniMapPlayerBroad already holds a non-null, different name
				// is retextured; labels never pass through here.
				if (null != tmp && tmp.GetTexName() != null && tmp.GetTexName() != texName)
				{
					tmp.SetTexName(texName);
					tmp.SetShine(isShine);
				}
			}
			
			// if it's shown, try to create sprite for it
			if (null != m_MiniMapBroad && m_MiniMapBroad.gameObject.active == true)
			{
				ShowPlayer(guid);
			}
		}	
		else
		{
			AddPlayerData(texName, guid, isShine);
		}
	}
	
	/// <summary>
	/// Objects ObjManager no longer knows are skipped, but their records stay and are retried by
	/// later ShowAllPlayer calls.
	/// </summary>
	public void ShowPlayer(long guid)
	{
		MyObj obj = ObjManager.Get().GetObjByGUID(guid);
		if (null == obj)
			return;
		if (obj.GetNPCType() == (int)BP_NPC_Type.NPCTYPE_TASK)
		{
			// yellow exclamation
			ShowPlayerLabel(obj);
		}
		else
		{	
			ShowPlayerSprite(obj);
		}
	}
	
	public void ShowPlayerLabel(MyObj obj)
	{
		MiniMapPlayerData tmpData;
		
		if (m_PlayerDataDic.TryGetValue(obj.GetGUID(), out tmpData) && null != tmpData)
		{
			// only show it in minimap when it does not exists
			if (null == tmpData.m_Label &&  m_Map != null)
			{
				UILabel newLabel = NGUITools.AddWidget<UILabel>(m_Map.gameObject);
				newLabel.name = tmpData.m_TexName;
				newLabel.text = tmpData.m_TexName;
				newLabel.SetLabel(GameUI.Get().m_MyFont, -1f);
				newLabel.SetLabelSize(22);
				
				
				MiniMapPlayerBroad miniMapPlayerBroad = newLabel.gameObject.AddComponent<MiniMapPlayerBroad>();
				if (null != miniMapPlayerBroad)
				{
					miniMapPlayerBroad.SetRefObj(obj);
					miniMapPlayerBroad.SetShine(tmpData.m_bIsShine);
					if (null != m_MiniMapBroad)
					{
						if (null != m_MiniMapBroad.m_MiniMapSprite)
						{
							// The label scale is 14 divided by the mini map sprite's x scale, so a
							// sprite scaled 2 gives labels 7 on both axes.
							float scale = 14.0f / m_MiniMapBroad.m_MiniMapSprite.transform.localScale.x;
							miniMapPlayerBroad.SetScale(scale, scale);
						}
					}
				}
				
				m_PlayerDataDic[obj.GetGUID()].m_Label = newLabel;
			}
		}
	}
	
	public void ShowPlayerSprite(MyObj obj)
	{
		MiniMapPlayerData tmpData;
		
		if (m_PlayerDataDic.TryGetValue(obj.GetGUID(), out tmpData) && null != tmpData)
		{
			// only show it in minimap when it does not exists
			
			if (null == tmpData.m_Sprite &&  m_Map != null )
			{
				UISprite newSprite = NGUITools.AddWidget<UISprite>(m_Map.gameObject);
				// m_BasePlayerSprite must be set before this runs; its atlas and scale are reused
				// for every marker sprite.
				newSprite.atlas = m_BasePlayerSprite.atlas;
				newSprite.spriteName = tmpData.m_TexName;
				
				MiniMapPlayerBroad miniMapPlayerBroad = newSprite.gameObject.AddComponent<MiniMapPlayerBroad>();
				if (null != miniMapPlayerBroad)
				{
					miniMapPlayerBroad.SetRefObj(obj);
					miniMapPlayerBroad.SetTexName(tmpData.m_TexName);
					miniMapPlayerBroad.SetShine(tmpData.m_bIsShine);
					miniMapPlayerBroad.SetScale(m_BasePlayerSprite.transform.localScale.x, m_BasePlayerSprite.transform.localScale.y);
				}
				
				m_PlayerDataDic[obj.GetGUID()].m_Sprite = newSprite;
			}
		}	
	}
	
	/// <summary>
	/// ShowPlayer only writes fields of records already stored and never adds or removes keys, so
	/// this enumeration of Keys stays valid.
	/// </summary>
	public void ShowAllPlayer()
	{
		if (null == m_BasePlayerSprite)
			return;
		
		if (null == m_MiniMapBroad)
			return;
		foreach (long guid in m_PlayerDataDic.Keys)
		{
			ShowPlayer(guid);
		}
	}
	
	public void ChangeNpcData(MyObj obj)
	{
		// Only monster objects are handled. Task NPCs get their name as the marker only when their
		// script name is non-empty, ordinary monsters get the green circle, and both transport NPC
		// types get the white circle. Other NPC types are left unchanged.
		if (obj.GetObjType() == OBJ_TYPE.OBJ_TYPE_MONSTER)
		{
			if (obj.GetNPCType() == (int)BP_NPC_Type.NPCTYPE_TASK)
			{
				if (ObjMonster.GetNpcScriptName(obj.GetNPCID()) != string.Empty)
				{
					ChangePlayerData(obj.GetName(), obj.GetGUID(), false);
				}
			}
			else if (obj.GetNPCType() == (int)BP_NPC_Type.NPCTYPE_MONSTER)
			{
				ChangePlayerData(MiniMapPlayerTexture.NPC_MONSTER_NORMAL, obj.GetGUID(), false);
			}
			else if (obj.GetNPCType() == (int)BP_NPC_Type.NPCTYPE_TRANSPORT_MASTER || obj.GetNPCType() == (int)BP_NPC_Type.NPCTYPE_TRANSPORT_PREY)
			{
				ChangePlayerData(MiniMapPlayerTexture.TRANSPORT, obj.GetGUID(), false);
			}
		}
	}
	
	public void ChangeOtherPlayerData(MyObj obj)
	{
		if (obj.GetObjType() == OBJ_TYPE.OBJ_TYPE_OTHER)
		{
			// A barrack id of zero or less never matches, so two players without a barrack both
			// get the red marker.
			if (obj.GetBarrackId() > 0 && obj.GetBarrackId() == GameMain.m_sGameMain.m_Me.GetBarrackId())
			{
				ChangePlayerData(MiniMapPlayerTexture.OTHER_BARRACK, obj.GetGUID(), false);
			}
			else
			{
				ChangePlayerData(MiniMapPlayerTexture.OTHER, obj.GetGUID(), false);
			}
		}
		else if (obj.GetObjType() == OBJ_TYPE.OBJ_TYPE_ME)
		{
			// The local player is the only marker added with shine on.
			ChangePlayerData(MiniMapPlayerTexture.ME, obj.GetGUID(), true);
		}
	}
	
	/// <summary>
	/// Boards and load flags are kept, so a later Show reuses them without reloading.
	/// </summary>
	public void ClearMiniMap()
	{
		foreach (MiniMapPlayerData data in m_PlayerDataDic.Values)
		{
			if (null != data)
			{
				if (null != data.m_Sprite)
				{
					GameObject.Destroy(data.m_Sprite.gameObject);
				}
				if (null != data.m_Label)
				{
					GameObject.Destroy(data.m_Label.gameObject);
				}
			}
		}
		
		m_PlayerDataDic.Clear();
	}
	
	public void OnEnterScene()
	{
		// Runs only while a board is visible: the board for its old m_SceneID is hidden, the
		// current scene's is shown, and the player's own marker is re-registered.
		if (null != m_MiniMapBroad && m_MiniMapBroad.gameObject.active)
		{
			Show(m_MiniMapBroad.m_SceneID, false);
			Show(GameMain.m_sGameMain.m_CurSceneID, true);
			ChangeOtherPlayerData(GameMain.m_sGameMain.m_Me);
		}
	}
	
	/// <summary>
	/// The sprite must not be null; its MiniMapPlayerBroad, if present, follows the local player
	/// with shine on.
	/// </summary>
	public void SetBasePlayerSprite(UISprite sprite)
	{
		m_BasePlayerSprite = sprite;
		
		MiniMapPlayerBroad tmp = m_BasePlayerSprite.GetComponent<MiniMapPlayerBroad>();
		if (null != tmp)
		{
			tmp.SetRefObj(GameMain.m_sGameMain.m_Me);
			tmp.SetShine(true);
		}
	}
	
	public override void Show(bool isShow)
	{
		Show(GameMain.m_sGameMain.m_CurSceneID, isShow);
	}
	
	public override void Show()
	{
		if (null == m_MiniMapBroad)
		{
			Show(true);
		}
		else
		{
			bool tmp = m_MiniMapBroad.gameObject.active;
			Show(!tmp);
		}
	}
	
	/// <summary>
	/// m_MiniMapBroad changes only when a loaded board is shown; hiding leaves it pointing at the
	/// hidden board.
	/// </summary>
	public void Show(int sceneId, bool isShow)
	{
		if (isShow)
		{
			if (!m_MiniMapBroadSendLoadList.ContainsKey(sceneId))
			{
				m_MiniMapBroadSendLoadList.Add(sceneId, false);
			}
			if (!m_MiniMapBroadSendLoadList[sceneId])
			{
				m_MiniMapBroadSendLoadList[sceneId] = true;
				
				string str = GetMinimapName(sceneId);
				// With an empty name the flag is already true, so that scene's board is never
				// requested again.
				if (str != string.Empty)
				{
					EUI.Get().Load(str + "_minimapbroad");
				}
			}
		}
		
		if (!m_MiniMapBroadList.ContainsKey(sceneId))
		{
			m_MiniMapBroadList.Add(sceneId, null);
		}
		MiniMapBroad tmp;
		if (m_MiniMapBroadList.TryGetValue(sceneId, out tmp) && null != tmp)
		{
			tmp.gameObject.SetActiveRecursively(isShow);
			if (isShow)
			{
				m_MiniMapBroad = tmp;
				m_MiniMapBroad.OnShow();
			}
		}
	}
	
	public string GetMinimapName(int sceneId)
	{
		// A scene's mini-map board is named after its level: <level>_minimapbroad.
		string miniMapName = string.Empty;
		// Any other scene id returns an empty string, so boards are only ever requested for the
		// current scene.
		if (sceneId == GameMain.m_sGameMain.m_CurSceneID)
		{
			miniMapName = GameMain.m_sGameMain.m_CurrentSceneName;
		}
		return miniMapName;
	}
}
