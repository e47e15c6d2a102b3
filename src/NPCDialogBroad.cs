/*
 * Drives an NPC dialog panel. Start registers the panel with NPCDialogManager, caches child
 * widgets by hierarchy path, fills placeholder text and hands the GameObject to
 * NewComerGuideManager before showing the dialog. InitByDialogType sets the title, the NPC model
 * texture and which option buttons and player line are visible. CreatOrDestoryRewardItem turns the
 * skip button into a reward button and clones reward items. The option, info and player-line
 * labels are static, so the static NextPage, SetMeMsg and InitFuncDialog update whichever panel
 * ran init last; init must run before any of them.
 */
using UnityEngine;
using System.Collections;

// 脚本挂在模型及特效的父节点

public class NPCDialogBroad : MonoBehaviour {

	// 对话界面的类型（NPCDialogManager.m_npcDialogBroadType 的取值）: TAG_NEW 为奖励界面
	public static class EM_TAG
	{
		/// <summary>
		/// The one value CreatOrDestoryRewardItem checks to enter its reward branch.
		/// </summary>
		public const NPCDialogBroadType TAG_NEW = NPCDialogBroadType.NPCDialogBroadType_Reward;
	}

	public NPCDialogData m_npcdata;								// NPC对话数据
	/// <summary>
	/// Overwritten by the third field of the DialogModelSacle entry in InitByDialogType, then
	/// passed to UICharacterManager.setRatio.
	/// </summary>
	public float cameraRotationY;	
	private UILabel m_lblTitle;									//标题
	/// <summary>
	/// Static so the static methods can reach it; each init overwrites it, so only the last
	/// initialized panel is addressed.
	/// </summary>
	private static UILabel m_lblItem0;							//选项0
	/// <summary>
	/// Underline label that SetItemCollider fills with two underscores per character of the option
	/// text.
	/// </summary>
	private UILabel m_lblItem0_;
	private static UILabel m_lblItem1;							//选项1
	private UILabel m_lblItem1_;
	private static UILabel m_lblItem2;							//选项2
	private UILabel m_lblItem2_;
	private static UILabel m_lblInfo;							//文字描述
	private static UILabel m_lblButtom;							//玩家在对话框底部说的话
	private static UILabel m_lblButtom_;
	private UILabel m_lblByeBye;								//再会
	private UISprite m_sprByebye;								//用来改变再会的颜色
	private GameObject m_goItem;								//用来设置，显示两个功能还是三个功能
	private GameObject m_goItem0;								
	private GameObject m_goItem1;
	private GameObject m_goItem2;
	private static GameObject m_goByebye;						//再会
	private GameObject m_goButtom;								//玩家对话框
	private static UILabel m_lblTaskName;
	private GameObject m_SkipButton;							//跳过对话,跳到下一句话的按钮
	private UITexture m_Texture;								//texture界面角色模型
	private UISprite m_jiantou;
	/// <summary>
	/// Template that CreatOrDestoryRewardItem clones once per reward entry.
	/// </summary>
	private GameObject m_rewardItem;
	/// <summary>
	/// Holds every option label, its underline and the bye-bye label, so a normal dialog can blank
	/// them all in one loop.
	/// </summary>
	private System.Collections.ArrayList m_list = new System.Collections.ArrayList();
	/// <summary>
	/// Default of 1 stays in use when the npc_main table gives no DialogModelSacle entry.
	/// </summary>
	public float sacleSize = 1.0f;
	public float npcPositionY = 1.0f;
	
	/// <summary>
	/// Position of the first reward clone; clone i is shifted right by item_spacing * i, e.g. index
	/// 2 lands at (90, -175, 0).
	/// </summary>
	private Vector3 item_localPosition = new Vector3(-70, -175, 0);
	private Vector3 item_localScale = new Vector3(1,1,1);
	private int item_spacing = 80;
	
	/// <summary>
	/// Scratch vectors shared by every collider resize in SetItemCollider.
	/// </summary>
	static Vector3 m_vTemp = Vector3.zero;
	static Vector3 m_vTemp2 = Vector3.zero;
	/// <summary>
	/// Its m_FuncNum decides how many option buttons a function dialog shows, so it must be set
	/// before InitByDialogType runs with the function type.
	/// </summary>
	public static NpcBaseTalk s_BaseDialog = null;
	void Start()
	{
		// Registered first because InitFuncDialog reaches the instance through m_npcDialogBroad.
		NPCDialogManager.Get().m_npcDialogBroad = this;
		m_npcdata = NPCDialogManager.Get().m_npcDialogData;
		
		GameUI.Get().m_GameList.Add(NPCDialogManager.Get());
		// Children without a SetLabel method are skipped rather than raising an error.
		gameObject.BroadcastMessage("SetLabel", GameUI.Get().m_MyFont, SendMessageOptions.DontRequireReceiver);
		
		// Must precede Set and SetMeMsg, which write to labels that init caches.
		init();
		Set(2);
		SetMeMsg("1");
		// Registers this panel under guide keys 1, 6, 9, 11 and 16 with sub-key 2, keys 7 and 12
		// with sub-key 1, key 5 with sub-key 4, and key 2 with sub-key 1 only after Show.
		NewComerGuideManager.Get().m_Dic[1].Add(2,gameObject);
		NewComerGuideManager.Get().m_Dic[6].Add(2,gameObject);
		NewComerGuideManager.Get().m_Dic[9].Add(2,gameObject);
		NewComerGuideManager.Get().m_Dic[11].Add(2,gameObject);
		NewComerGuideManager.Get().m_Dic[16].Add(2,gameObject);
		
		NewComerGuideManager.Get().m_Dic[7].Add(1,gameObject);
		NewComerGuideManager.Get().m_Dic[12].Add(1,gameObject);
		
		NewComerGuideManager.Get().m_Dic[5].Add(4,gameObject);

		NPCDialogManager.Get().Show(true);

		NewComerGuideManager.Get().m_Dic[2].Add(1,gameObject);
	}
	
	/// <summary>
	/// Every path below must exist in the prefab; FindChild returns null for a missing child, and
	/// the access that follows then throws.
	/// </summary>
	void init()
	{
        {
            UISprite sp = transform.FindChild("Background/SlicedSprite (daditu)").GetComponent<UISprite>();
            sp.atlas = GameUI.Get().m_PubBGAtlas;
            sp.spriteName = "bg";
            sp.color = GameUI.Get().m_BGColor1;
            
            sp = transform.FindChild("Background/SlicedSprite (1)").GetComponent<UISprite>();
            sp.atlas = GameUI.Get().m_PubBGAtlas;
            sp.spriteName = "bg";
            sp.color = GameUI.Get().m_BGColor2;
        }
		m_rewardItem = transform.FindChild("RewardItem").gameObject;
        //功能按钮部分 
        m_goItem            = transform.FindChild("Item").gameObject;
        m_goItem0           = transform.FindChild("Item/item0").gameObject;
        m_goItem1           = transform.FindChild("Item/item1").gameObject;
        m_goItem2           = transform.FindChild("Item/item2").gameObject;
        m_goByebye          = transform.FindChild("Button(byebye)").gameObject;
        m_sprByebye         = transform.FindChild("Button(byebye)/Background").GetComponent<UISprite>();
        //======对话框对话
        m_goButtom          = transform.FindChild("buttomLabel").gameObject;
        // CreatOrDestoryRewardItem renames this object between Button(skip) and Button(reward),
        // and the cached reference survives the rename.
        m_SkipButton        = transform.FindChild("Button(skip)").gameObject;
        m_lblTitle          = transform.FindChild("buttomLabel/Label(Title)").GetComponent<UILabel>();
        m_lblInfo           = transform.FindChild("buttomLabel/Label(info)").GetComponent<UILabel>();
        m_lblTaskName       = transform.FindChild("buttomLabel/Label(Task Name)").GetComponent<UILabel>();
        m_lblButtom         = transform.FindChild("buttomLabel/ButtomLabel").GetComponent<UILabel>();
        m_lblButtom_        = transform.FindChild("buttomLabel/Label").GetComponent<UILabel>();
        m_lblItem0          = transform.FindChild("Item/item0/Label(0)").GetComponent<UILabel>();
        m_lblItem0_         = transform.FindChild("Item/item0/Label(0_)").GetComponent<UILabel>();
        m_lblItem1          = transform.FindChild("Item/item1/Label(1)").GetComponent<UILabel>();
        m_lblItem1_         = transform.FindChild("Item/item1/Label(1_)").GetComponent<UILabel>();
        m_lblItem2          = transform.FindChild("Item/item2/Label(2)").GetComponent<UILabel>();
        m_lblItem2_         = transform.FindChild("Item/item2/Label(2_)").GetComponent<UILabel>();
        m_lblByeBye         = transform.FindChild("Button(byebye)/Label").GetComponent<UILabel>();
        m_Texture           = transform.FindChild("Background/Model").GetComponent<UITexture>();
        m_jiantou           = transform.FindChild("Background/Sprite (jiantou)").GetComponent<UISprite>();
		m_list.Add(m_lblItem0);
		m_list.Add(m_lblItem0_);
		m_list.Add(m_lblItem1);
		m_list.Add(m_lblItem1_);
		m_list.Add(m_lblItem2);
		m_list.Add(m_lblItem2_);
		m_list.Add(m_lblByeBye);
	}
	
	/// <summary>
	/// Placeholder digits give each option a one-character width until InitFuncDialog sets real
	/// text.
	/// </summary>
	public void Set(int NpcType)
	{
		m_lblItem0.text = "1";
		m_lblItem1.text = "2";
		m_lblItem2.text = "3";
		SetItemCollider();
	
	}
	
	/// <summary>
	/// The underscore labels and the box colliders are sized from the item text length, so this
	/// must run again after the item text changes. InitFuncDialog calls it.
	/// </summary>
	public void SetItemCollider()
	{
		// Cleared first because the loops below append.
		m_lblItem0_.text = string.Empty;
		m_lblItem1_.text = string.Empty;
		m_lblItem2_.text = string.Empty;
		// Two underscores per character, so a 3-character option gets a 6-underscore underline.
		for( int i=0; i<m_lblItem0.text.Length; ++i )
		{
			m_lblItem0_.text += "__";
		}
		
		for( int i=0; i<m_lblItem1.text.Length; ++i )
		{
			m_lblItem1_.text += "__";
		}
		
		for( int i=0; i<m_lblItem2.text.Length; ++i )
		{
			m_lblItem2_.text += "__";
		}
		
		
		// Box width equals the character count and the center is width/2 - 0.5, so 4 characters
		// give size (4, 1.2, 1) and center x 1.5, spanning -0.5 to 3.5; y and z of the center stay
		// 0.
		m_vTemp = Vector3.zero;
		m_vTemp2 = Vector3.zero;
		m_vTemp.x =  m_lblItem0.text.Length;
		m_vTemp.y = 1.2f;
		m_vTemp.z = 1.0f;
		m_vTemp2.x = m_vTemp.x * 0.5f - 0.5f;
		((m_lblItem0.gameObject.collider as BoxCollider)as BoxCollider).size = m_vTemp;
		((m_lblItem0.gameObject.collider as BoxCollider)as BoxCollider).center = m_vTemp2;
		
		// Only x changes; the y of 1.2 and z of 1 carry over from the first label.
		m_vTemp.x =  m_lblItem1.text.Length;
		m_vTemp2.x = m_vTemp.x * 0.5f - 0.5f;
		((m_lblItem1.gameObject.collider as BoxCollider)as BoxCollider).size = m_vTemp;
		((m_lblItem1.gameObject.collider as BoxCollider)as BoxCollider).center = m_vTemp2;
		
		m_vTemp.x =  m_lblItem2.text.Length;
		m_vTemp2.x = m_vTemp.x * 0.5f - 0.5f;
		((m_lblItem2.gameObject.collider as BoxCollider)as BoxCollider).size = m_vTemp;
		((m_lblItem2.gameObject.collider as BoxCollider)as BoxCollider).center = m_vTemp2;
	}
	
	
	
	//将玩家说话的内容显示再聊天面板
	public static void SetMeMsg( string content )
	{
		string strContent = content;
		// Both labels start with the same four spaces so the underline stays aligned with the
		// text.
		m_lblButtom.text = "    "+strContent;
		m_lblButtom_.text = "    ";
		char[] s = strContent.ToCharArray();
		for (int j = 0; j < s.Length; j++)
		{
			// Characters that NetHelp.CharToByteArray turns into one byte add one underscore and
			// others add two, so two one-byte characters plus one multi-byte character give four
			// underscores.
			if (NetHelp.CharToByteArray(s[j]).Length == 1)
			{
				m_lblButtom_.text += "_";
			}
			else
			{
				m_lblButtom_.text += "__";
			}
		}
	}
	
	//info为NPC说话内容 ； butcontent为玩家说话的内容 
	public static void NextPage(string info,string butcontent,string taskname)
	{
		m_lblTaskName.text = taskname;
		// The NPC line gets the same four-space indent as the player line.
		m_lblInfo.text = "    " + info;
		SetMeMsg(butcontent);
	}
	
	//是否显示跳过按钮
	public void SkipBtnShow(bool isshow)
	{
		if (m_SkipButton != null)
		{
			m_SkipButton.SetActiveRecursively(isshow);
		}
	}
	
	public void InitByDialogType(eNPCDIALOGTYPE type, string TitleName,int npcId)
	{
		// The close button is hidden in every dialog type.
		transform.FindChild("Button(close)").gameObject.SetActiveRecursively(false);
		m_lblTitle.text = TitleName;
		// Reward setup follows the manager's m_npcDialogBroadType, not the type argument.
		CreatOrDestoryRewardItem(NPCDialogManager.Get().m_npcDialogBroadType);
		// The entry holds ';'-separated floats: scale, model Y and camera rotation Y, e.g.
		// "1.5;0.8;180". It needs at least three parts, or the parse steps throw.
		string strModelSacle = TableManager.Get().GetTableFrom("npc_main").GetIniData(npcId.ToString(), "DialogModelSacle");
		if(strModelSacle != string.Empty && strModelSacle !=null)
		{
			var vInfo = strModelSacle.Split(';');
		    sacleSize = float.Parse(vInfo[0]);
	        npcPositionY = float.Parse(vInfo[1]);
			cameraRotationY = float.Parse(vInfo[2]);
		}
		// The ratio comes from the texture's local scale and the camera rotation, and it is set
		// before the model material is fetched for this NPC.
		UICharacterManager.Get().setRatio(m_Texture.transform.localScale.x,m_Texture.transform.localScale.y,1.2f,cameraRotationY);
		m_Texture.material = UICharacterManager.Get().getNPCById(npcId,sacleSize,npcPositionY);
		
		if (type == eNPCDIALOGTYPE.NpcDialogType_Normal)
		{
			// A normal dialog hides the options and the farewell button, shows the player line and
			// makes the farewell sprite fully transparent.
			m_goByebye.SetActiveRecursively(false);
			m_goItem.SetActiveRecursively(false);
			m_goButtom.SetActiveRecursively(true);
			for (int i=0; i<m_list.Count; i++)
			{
				(m_list[i] as UILabel).text = string.Empty;
			}
			m_sprByebye.color = new Color(1,1,1,0);
		}
		else if (type == eNPCDIALOGTYPE.NpcDialogType_Function)
		{
			m_goByebye.SetActiveRecursively(true);
			m_sprByebye.color = Color.white;
			
			// A count of 0 hides the whole option group and 3 shows all of it; 1 and 2 toggle
			// single items without touching the group object; any other value leaves visibility
			// unchanged.
			switch (s_BaseDialog.m_FuncNum)
			{
			   case 0:
                     m_goItem.SetActiveRecursively(false);
                   break;
			   case 1:
					  m_goItem0.SetActiveRecursively(true);
	                  m_goItem1.SetActiveRecursively(false);
	                  m_goItem2.SetActiveRecursively(false);
	                break;
			   case 2:
					  m_goItem0.SetActiveRecursively(true);
	                  m_goItem1.SetActiveRecursively(true);
	                  m_goItem2.SetActiveRecursively(false);
	                break;
			   case 3:
                       m_goItem.SetActiveRecursively(true);
                     break;
			}
			
			m_goButtom.SetActiveRecursively(false);
		}
	}
	
	public static void InitFuncDialog(string t_info, string fun1,string fun2,string fun3)
	{
		m_lblInfo.text = "    " + t_info;
		m_lblItem0.text = fun1;
		m_lblItem1.text = fun2;
		m_lblItem2.text = fun3;
		// The method is static, so it reaches the registered instance through the manager to
		// resize the colliders for the new text.
		NPCDialogManager.Get().m_npcDialogBroad.SetItemCollider();
	}
	
	/// <summary>
	/// 创建或者销毁奖励物品
	/// </summary>
	public void CreatOrDestoryRewardItem(NPCDialogBroadType type)
	{
		//奖励状态时，把跳过按钮变成交任务按钮，并创建奖励物品
		if (type == NPCDialogBroadType.NPCDialogBroadType_Reward)
		{
			if (m_SkipButton != null)
			{
				m_jiantou.gameObject.SetActive(false);
				m_SkipButton.SetActiveRecursively(true);
				// The rename makes the "Button(reward)/..." paths below resolve; the non-reward
				// branch renames it back.
				m_SkipButton.name = "Button(reward)";
				
				Transform tran = transform.FindChild("Button(reward)/Foreground");
				// Setting the scale to zero hides the original icon while the "finish" label is
				// added on top, once; any other type removes the label and restores the icon.
				tran.localScale = Vector3.zero;
				if (m_SkipButton.transform.FindChild("finish") == null)
				{
					MainManager.Get().CretaLabel("finish" , 0.0f , 0.0f , transform.FindChild("Button(reward)").gameObject, 50122, 24);
				}
				
				m_SkipButton.transform.FindChild("Foreground").gameObject.GetComponent<UISprite>().spriteName = "wanchengrenwu";
			}
			
			if (NPCDialogManager.Get().m_rewardDataList.Count != 0)
			{
				// With an empty reward list nothing is cleared or created.
				NPCDialogManager.Get().ClearRewardItemList();
				for (int i = 0; i < NPCDialogManager.Get().m_rewardDataList.Count; i++)
				{
					GameObject temp = Instantiate(m_rewardItem) as GameObject;
					temp.transform.parent = gameObject.transform;
					temp.transform.localPosition = item_localPosition + new Vector3(item_spacing * i, 0, 0);
					temp.transform.localScale = item_localScale;
					temp.name = "RewardItem" + i.ToString();
					// An entry that is not an Item yields null here.
					Item item = NPCDialogManager.Get().m_rewardDataList[i] as Item;
					BagItemBroad bagItem = temp.GetComponent<BagItemBroad>();
					// Records the spaced position each clone was placed at.
					bagItem.PositionWhenAll = temp.transform.localPosition;
					bagItem.Refresh(item);
					NPCDialogManager.Get().m_rewardItemList.Add(temp);
				}
			}
		}
		else if (m_SkipButton != null)
		{
			m_jiantou.gameObject.SetActive(true);
			m_SkipButton.SetActiveRecursively(false);
			m_SkipButton.name = "Button(skip)";
			Transform finish = m_SkipButton.transform.FindChild("finish");
			if (finish != null)
			{
				Destroy(finish.gameObject);
			}
			UISprite icon = m_SkipButton.transform.FindChild("Foreground").gameObject.GetComponent<UISprite>();
			icon.spriteName = "tiaoguoduihua";
			// The reward branch set this icon's scale to zero; MakePixelPerfect resizes it from
			// the sprite's own dimensions.
			icon.MakePixelPerfect();
		}
	}
}
