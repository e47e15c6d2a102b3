/*
 * Drives one clickable node on an area map: it shows a prize icon, a star rating and a greyed or
 * normal look, and it animates the node's scale to highlight a newly opened map or the map of a
 * new task. Awake records the starting scale and finds the child sprites, and Start picks the
 * prize icon from the "mapgrade" table. OnShow decides which effect runs, and Update plays it each
 * frame, with the task pulse taking precedence over the new-map pop. OnClick then either closes
 * the map, opens a tips panel, or requests a scene change, depending on the current scene and
 * whether the "Sprite (pingji)" child exists.
 */
using UnityEngine;

public class AreaMapNationBroad : MonoBehaviour 
{
	public int m_SceneId;
	public bool m_ClickEnabled;

	private GameObject m_Star1;
	private GameObject m_Star2;
	private GameObject m_Star3;
	private Transform m_Pingji1;
	
	private int m_Score;

	private bool m_bShowNewEffect;
	private bool m_bShowTaskEffect;
	
	/// <summary>
	/// The start scale is what OnDisable and both effects return to, and the effects scale y by
	/// startY/startX so the node keeps its proportions.
	/// </summary>
	private float m_StartSizeX;
	private float m_StartSizeY;
	private float m_MaxSizeX;
	private bool m_Bigger;
	private bool m_Smaller;
	void Awake()
	{
		m_StartSizeX = transform.localScale.x;
		m_StartSizeY = transform.localScale.y;
		// With a start scale of 1.0 this gives a maximum of 1.5, so the task pulse peaks at 1.2
		// and the new-map pop peaks at 1.5.
		m_MaxSizeX = 1.5f * m_StartSizeX;
		
		Transform star1 = transform.Find("Sprite (xingxing1)");
		if (star1 != null)
		{
			m_Star1 = star1.gameObject;
		}
		Transform star2 = transform.Find("Sprite (xingxing2)");
		if (star2 != null)
		{
			m_Star2 = star2.gameObject;
		}
		Transform star3 = transform.Find("Sprite (xingxing3)");
		if (star3 != null)
		{
			m_Star3 = star3.gameObject;
		}
		// This child is hidden here, but OnClick only checks whether it was found, not whether it
		// is active.
		m_Pingji1 = transform.Find("Sprite (pingji)");
		if(m_Pingji1 != null)
		{
			m_Pingji1.gameObject.SetActiveRecursively(false);
		}
	}
	
	void Start() 
	{
		Table grade_table = TableManager.Get().GetTableFrom("mapgrade");
		string strPrize = grade_table.GetIniData(m_SceneId.ToString(),"lab1");
		Transform tranP = transform.Find("Sprite Prize");
		if(tranP != null)
		{
			UISprite sprite = tranP.GetComponent<UISprite>();
			// Any value other than "1" to "5", including a missing entry, leaves the sprite's
			// existing name unchanged.
			if (strPrize == "1")
			{
				sprite.spriteName = "hunpo";
			}
			else if (strPrize == "2")
			{
				sprite.spriteName = "jingyanzhi";
			}
			else if (strPrize == "3")
			{
				sprite.spriteName = "jinbi";
			}
			else if (strPrize == "4")
			{
				sprite.spriteName = "lianhuashi";
			}
			else if (strPrize == "5")
			{
				sprite.spriteName = "peiyangdan";
			}
		}
	}
	
	void OnDisable()
	{
		transform.localScale = new Vector3(m_StartSizeX,m_StartSizeY,1.0f);
		// The task flag is not cleared here, so a task pulse resumes from the start scale when the
		// node is enabled again.
		m_bShowNewEffect = false;
	}
	
	public void OnShow()
	{
		if(m_SceneId == MapManager.Get().GetNewMapId())
		{
			NewMapEffect();
			// The id is reset to 0 after the effect starts, so the new-map pop plays only once.
			MapManager.Get().SetNewMapId(0);
		}
		TaskTrackSection task = MapManager.Get().GetNewTask();
		if(task != null && m_SceneId == task.mapid)
		{
			NewTaskEffect();
		}
		else
		{
			m_bShowTaskEffect = false;		
		}
	}
	
	void Update()
	{
		if(m_bShowTaskEffect)
		{
			float InitSize = transform.localScale.x;			
			if(m_Bigger)
			{
				InitSize += Time.smoothDeltaTime*0.5f;
				// At a 1.0 start scale, the node grows by 0.5 per second until it reaches 1.2,
				// then shrinks back to 1.0, and this repeats until OnShow clears the flag.
				if(InitSize >= m_MaxSizeX*0.8f)
				{
					m_Bigger = false;
					m_Smaller = true;
				}
			}
			else if(m_Smaller)
			{
				InitSize -= Time.smoothDeltaTime*0.5f;
				if(InitSize <= m_StartSizeX)
				{
					m_Bigger = true;
					m_Smaller = false;
				}
			}
			
			transform.localScale = new Vector3(InitSize,InitSize*m_StartSizeY/m_StartSizeX,1.0f);
		}
		else if(m_bShowNewEffect)
		{
			float InitSize = transform.localScale.x;			
			if(m_Bigger)
			{
				// The node grows from 0 to 1.5 at 2 per second (0.75 s), then shrinks at 1 per
				// second to 1.0 (0.5 s). The else branch then snaps the scale to exactly 1.0 and
				// ends the effect.
				InitSize += Time.smoothDeltaTime*2.0f;
				if(InitSize >= m_MaxSizeX)
				{
					m_Bigger = false;
					m_Smaller = true;
				}
			}
			else if(m_Smaller)
			{
				InitSize -= Time.smoothDeltaTime;
				if(InitSize <= m_StartSizeX)
				{
					m_Bigger = false;
					m_Smaller = false;
				}
			}
			else
			{
				InitSize = m_StartSizeX;
				m_bShowNewEffect = false;
			}
			
			transform.localScale = new Vector3(InitSize,InitSize*m_StartSizeY/m_StartSizeX,1.0f);
		}		
	}
	
	void OnClick()
	{
		// Clicking the current scene only closes the map. When the current scene is 1001, clicking
		// 1003 counts as the current scene too.
		if (m_SceneId == GameMain.m_sGameMain.m_CurSceneID || (GameMain.m_sGameMain.m_CurSceneID == 1001 && m_SceneId == 1003))
		{
			MapManager.Get().Show(false);
		}
		else if(m_Pingji1 != null)
		{
			MapTipsManager.Get().m_SceneId = m_SceneId;
			MapTipsManager.Get().m_Enterable = m_ClickEnabled;
			MapTipsManager.Get().Show(true);
		}
		else
		{
			if (m_ClickEnabled)
			{
				if (GameMain.m_sGameMain.m_Transport != null)
				{
					TipsBoardManager.Get().addTips(GameUI.Get().GetDicText(10211));
					// When a transport exists, the player first walks to it and the scene change
					// is requested on arrival. In both paths, a request for 1001 is sent as 1003.
					GameMain.m_sGameMain.m_Me.MoveToTransport(GameMain.m_sGameMain.m_Transport.GetPosition(), new ObjMonster.OnArriveFunc(id => GameMain.m_sGameMain.RequestChangeScene(id)), m_SceneId==1001?1003:m_SceneId);
				}
				else
				{
					GameMain.m_sGameMain.RequestChangeScene(m_SceneId==1001?1003:m_SceneId,true);
				}
				TaskTrackSection task = MapManager.Get().GetNewTask();
				if(task != null)
				{
					MapManager.Get().SetNewTask(null);
				}				
				MapManager.Get().Show(false);
			}
		}
	}
	
	public void SetScore (int score)
	{
		// Scores outside 0 to 3 are ignored. SetEnabled reads the stored score, so SetScore must
		// be called first for the stars to match.
		if (score <= 3 && score >= 0)
		{
			m_Score = score;
		}
	}
	
	public void SetEnabled(bool enabled)
	{
		m_ClickEnabled = enabled;
	
		if (!m_ClickEnabled)
		{
			foreach (UISprite image in gameObject.GetComponentsInChildren<UISprite>())
			{
				image.color = new Color(0.4f, 0.4f, 0.4f, 1);
			}
			
			// The stars change only if all three star children were found in Awake.
			if (m_Star1 != null && m_Star2 != null && m_Star3 != null)
			{
				m_Star1.gameObject.SetActiveRecursively(false);
				m_Star2.gameObject.SetActiveRecursively(false);
				m_Star3.gameObject.SetActiveRecursively(false);
			}

		}
		else
		{
			foreach (UISprite image in gameObject.GetComponentsInChildren<UISprite>())
			{
				image.color = Color.white;
			}
			
			if (m_Star1 != null && m_Star2 != null && m_Star3 != null)
			{
				if (m_Score == 0)
				{
					m_Star1.SetActiveRecursively(false);
					m_Star2.SetActiveRecursively(false);
					m_Star3.SetActiveRecursively(false);
				}
				else if (m_Score == 3)
				{
					m_Star1.SetActiveRecursively(true);
					m_Star2.SetActiveRecursively(false);
					m_Star3.SetActiveRecursively(false);	
				}
				else if (m_Score == 2)
				{
					m_Star1.SetActiveRecursively(true);
					m_Star2.SetActiveRecursively(true);
					m_Star3.SetActiveRecursively(false);
				}
				else if (m_Score == 1)
				{
					m_Star1.SetActiveRecursively(true);
					m_Star2.SetActiveRecursively(true);
					m_Star3.SetActiveRecursively(true);
				}
			}
		}
	}
	
	public void NewMapEffect()
	{
		m_bShowNewEffect = true;		
		m_Bigger = true;
		m_Smaller = false;
		// Starting from zero scale makes the node grow in from nothing.
		transform.localScale = new Vector3(0,0,1.0f);
	}
	
	public void NewTaskEffect()
	{
		m_bShowTaskEffect = true;		
		m_Bigger = true;
		m_Smaller = false;
		transform.localScale = new Vector3(m_StartSizeX,m_StartSizeY,1.0f);
	}
}
