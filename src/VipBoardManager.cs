/*
 * Drives a paged VIP reward board: a lazily created singleton loads the "vip" table, and initBoard
 * binds the board's labels, buttons, arrow animations and an item pool. refresh or refresh_page
 * picks the level to view, and fillPage writes the detail text, VIP labels, needed-charge text,
 * reward slots and button states for that level. Whether a level's award was claimed is read from
 * bit (level − 1) of the player's m_iVipFlag. Reward entries are "id;count[;flag]" strings that
 * VipBoardItemPool lays out and VipBoardItem parses and shows. initBoard must run before any page
 * is filled, since it assigns the labels and the pool.
 */
using UnityEngine;
using System.Collections;
using System;

public class VipBoardManager : UIBase
{
	public VipBoard m_Board;

	private static VipBoardManager m_Instance;

	private UILabel takeButtonText;

	private Table vipTable;

	private int vipLevelCount;

	private int curViewVipLevel;

	private int displayVipLevel;

	private VipBoardItemPool itemPool;

	private UISprite rightAnim;
	private UISprite leftAnim;

	GameObject takenEffect;
	
    /// <summary>
    /// Creates the instance and runs Init on first use; m_Board is not assigned here, so Show and
    /// refresh skip the board until something sets it.
    /// </summary>
    public static VipBoardManager Get()
    {
        if(m_Instance == null)
        {
			m_Instance = new VipBoardManager();
            m_Instance.Init();
        }
        return m_Instance;
    }
	
	public override void Init ()
    {
        m_Name = "VipBoardManager";
        m_SrcName = "VipBoard";
        new PriorityUI(this, PriorityType.PRIOR_VIP, WeightType.WEIGHT_ONE, true);
		vipTable = TableManager.Get().GetTableFrom("vip");
		// Shown pages are kept within 1..vipLevelCount by refresh_page, left and right.
		vipLevelCount = vipTable.GetIniCount() - 1;
    }

	/// <summary>
	/// Does nothing while m_Board is null; showing the board also recomputes the page through
	/// refresh.
	/// </summary>
	public override void Show (bool isShow)
    {
		if(m_Board != null)
		{
	        m_Board.gameObject.SetActiveRecursively(isShow);
			if(isShow)
			{
		       refresh();
			}
		}
    }
	
	/// <summary>
	/// Opens the board on a chosen level, which refresh_page clamps into range.
	/// </summary>
	public void showPage(int index)
    {
		if (m_Board != null)
		{
	        m_Board.gameObject.SetActiveRecursively(true);
	       refresh_page(index);
		}
    }
	
    public void initBoard(bool isShow)
    {
        m_Board.gameObject.BroadcastMessage("SetLabel", GameUI.Get().m_MyFont, SendMessageOptions.DontRequireReceiver);
		
		CurrentVip = m_Board.currentLevel.GetComponent<UILabel>();
		NextVip = m_Board.nextLevel.GetComponent<UILabel>();
		NeededCharge = m_Board.needCharge.GetComponent<UILabel>();
		DetailText = m_Board.detailText.GetComponent<UILabel>();
		takeButtonText = m_Board.takenButton.FindChild("Sprite (lingqu)").GetComponentInChildren<UILabel>();
		takeButtonText.SetLabel(GameUI.Get().m_MyFont);
		MainManager.Get().SetBlackSide(takeButtonText);
		// The take-button label starts dimmed; setTakenButton later sets it to white or gray
		// depending on the player's level.
		takeButtonText.color = Color.gray * 0.5f;
		CurrentVip.text = string.Empty;
		NextVip.text = string.Empty;
		NeededCharge.text = string.Empty;
		DetailText.text = string.Empty;
	
		itemPool = new VipBoardItemPool(m_Board.item);
		
		m_Board.rightButton.GetComponentInChildren<SystemSettingButtonMessage>().m_OnClickCallBack += right;
		m_Board.leftButton.GetComponentInChildren<SystemSettingButtonMessage>().m_OnClickCallBack += left;
		m_Board.takenButton.GetComponentInChildren<SystemSettingButtonMessage>().m_OnClickCallBackWithSender += SendGetVipAward;
		m_Board.chargeButton.GetComponentInChildren<SystemSettingButtonMessage>().m_OnClickCallBack += chargeClick;
		

		// Borrows the atlas of the task board's background so the added arrow sprites can play the
		// "schong" frame animation.
		UIAtlas refAtlas = MainManager.Get().m_Broad.m_goTask.transform.FindChild("Background").GetComponent<UISlicedSprite>().atlas;
		

		rightAnim = NGUITools.AddChild<UISprite>(m_Board.rightButton.gameObject);
		leftAnim = NGUITools.AddChild<UISprite>(m_Board.leftButton.gameObject);
		rightAnim.atlas = refAtlas;
		leftAnim.atlas = refAtlas;
		
		UISpriteAnimation anim1 = rightAnim.gameObject.AddComponent<UISpriteAnimation>();
		anim1.framesPerSecond = 8;
		anim1.namePrefix = "schong";
		
		UISpriteAnimation anim2 = leftAnim.gameObject.AddComponent<UISpriteAnimation>();
		anim2.framesPerSecond = 8;
		anim2.namePrefix = "schong";
		
		RechargeManager.Get().AddRechargeAniObj(m_Board.chargeButton, true, true);
		// The take button's effect object is kept so setTakenButton can show it only when the
		// award can still be claimed.
		takenEffect = RechargeManager.Get().AddRechargeAniObj(m_Board.takenButton, false, true);
    }
	
	/// <summary>
	/// The label shows dictionary text 50127 only after setTakenButton has found the displayed
	/// level claimed, so in that state the button opens the limited-time shop tab instead of
	/// sending another claim for displayVipLevel.
	/// </summary>
	void SendGetVipAward(GameObject sender)
	{
		if(takeButtonText.text == GameUI.Get().GetDicText(50127))
		{
			ShopManager.Get().Show(true, EMSHOPTAGTYPE.SHOPTAG_LIMTTIME);
		}
		else
		{
			SendGetVipAwardMsg msg = new SendGetVipAwardMsg();
			msg.m_VipLv = displayVipLevel;
			msg.Send();
		}
	}
	
	void chargeClick()
	{
		RechargeManager.Get().Show(true);
	}
	
	/// <summary>
	/// Called after the claim reply; only the take button is re-evaluated, not the arrow
	/// animations.
	/// </summary>
	public void RecvGetVipAward()
	{
		if(m_Board != null)
		{
			setTakenButton();
		}
	}
	
    public void refresh()
    {
		// Opens on the first unclaimed level; e.g. VIP 3 with levels 1 and 2 claimed gives 3,
		// while VIP 0 gives NextRoleVip = 1.
		displayVipLevel = Mathf.Max(1,getDisplayLevel());
		if (m_Board != null)
		{
			setPageButtonAnim();
			fillPage();
		}
    }

	public void refresh_page(int index)
    {
		displayVipLevel = Mathf.Clamp(index, 1, vipLevelCount);
		
		if (m_Board != null)
		{
			setPageButtonAnim();
			fillPage();
		}
    }
	
	public void refreshMoney()
	{
		if(NeededCharge != null)
		{
			NeededCharge.text = getNeededChargeString();
		}
	}
	
	/// <summary>
	/// True if any level from 1 to the player's VIP level lacks its claimed bit; VIP 0 always gives
	/// false.
	/// </summary>
	public bool hasNotTakenAward()
	{
		for(int i = 1; i <= CurRoleVip; i++)
		{
			if(!vipAwardDidTaken(i))
			{
				return true;
			}
		}
		return false;
	}
	
	/// <summary>
	/// Checks levels below NextRoleVip and falls back to NextRoleVip when all of them are claimed.
	/// </summary>
	int getDisplayLevel()
	{
		for(int i = 1; i < NextRoleVip; i++)
		{
			if(!vipAwardDidTaken(i))
			{
				return i;
			}
		}
		return NextRoleVip;
	}
	
	void fillPage()
	{
		// Converts angle brackets in the table text into square brackets, the form NGUI labels
		// parse as inline markup.
		DetailText.text = vipTable.GetIniData(displayVipLevel.ToString(), "detail").Replace('<','[').Replace('>',']');
		CurrentVip.text = getVipString(CurRoleVip);
		// The "next" label shows whichever is higher, the viewed level or the player's next level.
		NextVip.text = getVipString(DisplayNextLevel);
		NeededCharge.text = getNeededChargeString();
		
		generateList();
		//fill the board
		itemPool.resize(vipBoardItemPropList.Count);
		for (int i = 0; i < vipBoardItemPropList.Count; i++)
		{
			itemPool[i] = vipBoardItemPropList[i] as string;
		}
		
		// The arrows are hidden at the first and last levels, matching the bounds left and right
		// enforce.
		if (displayVipLevel == 1)
		{
			MailBoxBoardManager.setButtonActive(m_Board.leftButton, false);
		}
		else
		{
			MailBoxBoardManager.setButtonActive(m_Board.leftButton, true);
		}
		if (displayVipLevel == vipLevelCount)
		{
			MailBoxBoardManager.setButtonActive(m_Board.rightButton, false);
		}
		else
		{
			MailBoxBoardManager.setButtonActive(m_Board.rightButton, true);
		}
		
		setTakenButton();
	}

	void setTakenButton()
	{
		int taken = GameMain.m_sGameMain.m_Me.m_PlayerData.m_iVipFlag;
		// Level 1 tests mask 1 and level 3 tests mask 4.
		int result = taken & (1 << displayVipLevel-1);
		// A level the player has not reached shows an inactive, gray button without the effect.
		if (GameMain.m_sGameMain.m_Me.GetVipLv() < displayVipLevel)
		{
			MailBoxBoardManager.setButtonActive(m_Board.takenButton, false);
			if(takenEffect != null)
			{
				takenEffect.SetActiveRecursively(false);
				takeButtonText.color = Color.gray * 0.5f;
				
			}
		}
		else
		{
			MailBoxBoardManager.setButtonActive(m_Board.takenButton, true);
			if(takenEffect != null)
			{
				takenEffect.SetActiveRecursively(true);
				takeButtonText.color = Color.white;
			}
		}
		
		// A claimed level keeps the button active but swaps the label to 50127, the text
		// SendGetVipAward checks to route clicks to the shop.
		if (result > 0)
		{
			MailBoxBoardManager.setButtonActive(m_Board.takenButton, true);
			takenEffect.SetActiveRecursively(false);
			takeButtonText.text = GameUI.Get().GetDicText(50127);
		}
		else
		{
			takeButtonText.text = GameUI.Get().GetDicText(50119);
		}
	}
	
	/// <summary>
	/// Same bit test as setTakenButton, for any level; level 4 tests mask 8.
	/// </summary>
	bool vipAwardDidTaken(int vipLevel)
	{
		int taken = GameMain.m_sGameMain.m_Me.m_PlayerData.m_iVipFlag;
		int result = taken & (1 << vipLevel-1);
		if (result > 0)
		{
			return true;
		}
		return false;
	}
	
	
	ArrayList vipBoardItemPropList = new ArrayList();
	
	/// <summary>
	/// Collects the displayed level's rewards: up to five onceItem columns, then onceEquipe1 and
	/// oncePartner1, skipping "0". Each entry that carries a model assigns the model view's
	/// material, so the last one wins, and weapon 0 is shown when none did.
	/// </summary>
	void generateList()
	{
		vipBoardItemPropList.Clear();
		
		m_Board.modelView.GetComponent<UITexture>().material = null;
		int characterCounter = 0; //only 1 can be sent to UICharacterManager
		
		string property = "0";
		for (int i = 1; i <= 5; i++)
		{
			property = vipTable.GetIniData(displayVipLevel.ToString(), "onceItem" + i);
			if(property != "0")
			{
				vipBoardItemPropList.Add(property);
			}
			
			//draw character
			string[] propDetail = property.Split(';');
			// A "0" entry splits into one part, so it never reaches the model branch.
			if(propDetail.Length > 2 && propDetail[2] == "1")
			{
				int id = int.Parse(property.Split(';')[0]);
				
				UICharacterManager.Get().setRatio(
					m_Board.modelView.localScale.x, 
					m_Board.modelView.localScale.y,
					1.2f
				);
				
				m_Board.modelView.GetComponent<UITexture>().material = UICharacterManager.Get().getWeapon(id);
				characterCounter++;
			}
		}
		property = vipTable.GetIniData(displayVipLevel.ToString(), "onceEquipe1");
		if(property != "0")
		{
			vipBoardItemPropList.Add(property);
			int id = int.Parse(property.Split(';')[0]);
				
			UICharacterManager.Get().setRatio(
				m_Board.modelView.localScale.x, 
				m_Board.modelView.localScale.y,
				1.2f
			);
				
			m_Board.modelView.GetComponent<UITexture>().material = UICharacterManager.Get().getWeapon(id);
			characterCounter++;
		}
		property = vipTable.GetIniData(displayVipLevel.ToString(), "oncePartner1");
		if(property != "0")
		{
			// Appending ";1;1" gives partner entries a count of 1 and a third field, which
			// getItemProp reads as m_IsHuoBan.
			property += ";1;1";
			vipBoardItemPropList.Add(property);
			UICharacterManager.Get().setRatio(
				m_Board.modelView.localScale.x, 
				m_Board.modelView.localScale.y,
				1.2f
			);
				
			m_Board.modelView.GetComponent<UITexture>().material = UICharacterManager.Get().getWeapon(int.Parse(property.Split(';')[0]));
			characterCounter++;
		}
		if(characterCounter == 0)
		{
			UICharacterManager.Get().setRatio(
				m_Board.modelView.localScale.x, 
				m_Board.modelView.localScale.y,
				1.2f
			);
				
			m_Board.modelView.GetComponent<UITexture>().material = UICharacterManager.Get().getWeapon(0);
		}
		
	}
	
	/// <summary>
	/// Builds a general with the given id and equips the initial weapon listed under iniWeaponID in
	/// the "newplayer" table.
	/// </summary>
	DataGeneral getGeneralData(int id)
	{
		DataGeneral newGeneral = new DataGeneral();
		newGeneral.m_iGeneralId = id;
		Table newPlayerTable = TableManager.Get().GetTableFrom("newplayer");
		int weaponId = int.Parse(newPlayerTable.GetIniData(id.ToString(), "iniWeaponID"));
		Item iniWeapon = Item.GetItem(weaponId);
		newGeneral.m_EquipList.Add(iniWeapon);
		return newGeneral;
	}
	
	
	public UILabel CurrentVip {get; set;}
	
	public UILabel NextVip {get; set;}
	
	public UILabel NeededCharge {get; set;}
	
	public UILabel DetailText {get; set;}
	
	void close()
	{
		Show(false);
	}
	
	void right()
	{
		// Paging is ignored while UICharacterManager is still loading a model, so the material
		// swap of one page cannot overlap another.
		if (UICharacterManager.Get().loadingWeapon)
		{
			return;
		}
		
		if (displayVipLevel == vipLevelCount)
		{
			return;
		}
		displayVipLevel += 1;
		setPageButtonAnim();
		fillPage();
	}
	
	void left()
	{
		if (UICharacterManager.Get().loadingWeapon)
		{
			return;
		}
		
		if (displayVipLevel == 1)
		{
			return;
		}
		displayVipLevel -= 1;
		setPageButtonAnim();
		fillPage();
	}
	
	void setPageButtonAnimVisible(UISprite sp, bool visible)
	{
		sp.gameObject.active = visible;
	}
	
	/// <summary>
	/// Each arrow animates only while some unclaimed, reachable award lies in its direction.
	/// </summary>
	void setPageButtonAnim()
	{
		setPageButtonAnimVisible(rightAnim, hasRightAward());
		setPageButtonAnimVisible(leftAnim, hasLeftAward());
	}
	
	/// <summary>
	/// Scans levels after the viewed one up to the player's VIP level; viewing 2 at VIP 5 checks 3,
	/// 4 and 5.
	/// </summary>
	bool hasRightAward()
	{
		if (displayVipLevel == vipLevelCount)
		{
			return false;
		}
		for (int i = displayVipLevel+1; i < CurRoleVip+1; i++)
		{
			if (!vipAwardDidTaken(i))
			{
				return true;
			}
		}
		return false;
	}
	
	/// <summary>
	/// Scans levels 1 up to one below min(viewed level, NextRoleVip); viewing 4 at VIP 2 checks 1
	/// and 2.
	/// </summary>
	bool hasLeftAward()
	{
		if (displayVipLevel == 1)
		{
			return false;
		}
		for (int i = 1; i < Mathf.Min(displayVipLevel, NextRoleVip); i++)
		{
			if (!vipAwardDidTaken(i))
			{
				return true;
			}
		}
		return false;
	}
	
	int CurRoleVip
	{
		get
		{
			return GameMain.m_sGameMain.m_Me.GetVipLv();
		}
	}
	
	
	int NextRoleVip
	{
		get
		{
			// Capped so a player at the top level sees the top level as "next".
			return Mathf.Min((int)vipLevelCount, CurRoleVip + 1);
		}
	}
	
	
	int DisplayNextLevel
	{
		get
		{
			return Mathf.Max(displayVipLevel, NextRoleVip);
		}
	}
	
	string getVipString(int level)
	{
		// Level 0 has its own dictionary text; other levels become prefix text + number + suffix
		// text.
		if (level == 0)
		{
			return GameUI.Get().GetDicText(10337);
		}
		return GameUI.Get().GetDicText(10336) + level + GameUI.Get().GetDicText(10338);
	}
	
	public string getNeededChargeString()
	{
		// The requirement of the level shown as next minus the money recharged so far; reqPay 500
		// with 320 recharged gives "180" plus unit text, and an amount already exceeded gives "-".
		int needed = Convert.ToInt32(vipTable.GetIniData(DisplayNextLevel.ToString(), "reqPay")) - GameMain.m_sGameMain.m_Me.m_PlayerData.m_iCurChongZhiMoney;
		if (needed < 0)
		{
			return "-";
		}
		
		return needed + GameUI.Get().GetDicText(10296);
	}
}


/// <summary>
/// Wraps one reward slot transform and its BagItemBroad, which renders the item.
/// </summary>
internal class VipBoardItem
{
	Transform ts;
	BagItemBroad itemBoard;
	
	public VipBoardItem(Transform ts)
	{
		this.ts = ts;
		itemBoard = ts.GetComponent<BagItemBroad>();
	}
	
	public void setIdAndCount(int id, int count, bool isHuoBan)
	{
		itemBoard.m_Item = Item.GetItem(id);
		itemBoard.m_Item.attribute_normal.count = count;
		// m_bIsPartnerSoul is set true exactly when isHuoBan is false.
		itemBoard.m_Item.m_bIsPartnerSoul = isHuoBan ? false : true;
		itemBoard.Refresh(itemBoard.m_Item);
	}
	
	public void setXPosition(int x)
	{
		Vector3 pos = ts.localPosition;
		pos.x = x;
		ts.localPosition = pos;
	}
	
	public void destroy()
	{
		NGUITools.Destroy(ts.gameObject);
	}
	
	/// <summary>
	/// Cached so SetActiveRecursively only runs when the value actually changes.
	/// </summary>
	bool enable = true;
	public bool active
	{
		get
		{
			return enable;
		}
		set
		{
			if (enable != value)
			{
				ts.gameObject.SetActiveRecursively(value);
				enable = value;
			}
		}
	}
	
	
	/// <summary>
	/// "1001;5" gives id 1001 and count 5; a missing or unparsable field becomes 0, and any third
	/// field, whatever its value, sets m_IsHuoBan.
	/// </summary>
	public VipBoardItemProp getItemProp(string idAndCount)
	{
		VipBoardItemProp newProp = new VipBoardItemProp();
		string[] parms = idAndCount.Split(';');
		if (parms.Length > 0)
		{
			if (!int.TryParse(parms[0], out newProp.id))
			{
				newProp.id = 0;
			}
		}
		else
		{
			newProp.id = 0;
		}
		if (parms.Length > 1)
		{
			if (!int.TryParse(parms[1],out newProp.count))
			{
				newProp.count = 0;
			}
		}
		else
		{
			newProp.count = 0;
		}
		if(parms.Length > 2)
		{
			newProp.m_IsHuoBan = true;
		}
		return newProp;
	}
}

internal class VipBoardItemProp
{
	public int id;
	public int count;
	public bool m_IsHuoBan;
}


/// <summary>
/// Keeps a row of reward slots built from the single prototype transform passed in, and grows,
/// shrinks and centers them on demand.
/// </summary>
internal class VipBoardItemPool
{
	Transform ts;
	ArrayList itemList;
	int size;
	
	public VipBoardItemPool(Transform ts)
	{
		this.ts = ts;
		itemList = new ArrayList();
	}
	
	public void create(int num)
	{
		if (size < num)
		{
			int createNum = num - size;
			for (int i = 0; i < createNum; i++)
			{
				// The first slot reuses the prototype transform itself, and later slots are clones
				// of it. Shrinking to 0 therefore hides the prototype, and later growth shows it
				// again.
				if (size == 0)
				{
					ts.gameObject.SetActiveRecursively(true);
					itemList.Add(new VipBoardItem(ts));
				}
				else
				{
					//only have 1 prototype for now
					Transform newT = (UnityEngine.Object.Instantiate(ts) as Transform);
					newT.parent = ts.parent;
					newT.localScale = Vector3.one;
					newT.localPosition = ts.localPosition;
					itemList.Add(new VipBoardItem(newT));
				}
				size++;
			}
		}
	}
	
	/// <summary>
	/// Shrinks from the end after growing; slot 0 is the prototype itself, so it is only hidden,
	/// while clones are destroyed.
	/// </summary>
	public void resize(int num)
	{
		create(num);
		if (num < size)
		{
			for (int i = size - 1; i >= num; i--)
			{
				if (i == 0)
				{
					(itemList[i] as VipBoardItem).active = false;
				}
				else
				{
					(itemList[i] as VipBoardItem).destroy();
				}
				itemList.RemoveAt(i);
			}
			size = itemList.Count;
		}
		arrange(size);
	}
	
	/// <summary>
	/// Centers count slots 136 apart and shifts them by −100; for count 3, initPos = −136, giving x
	/// = −236, −100 and 36.
	/// </summary>
	private void arrange(int count)
	{
		if (count == 0)
		{
			return;
		}
		//136 is the distance between 2 boards in broad array
		int distance = 136;
		int modelPositionOffset = -100;
		int initPos = (1-count) * distance / 2;
		for (int i = 0; i < count; i++)
		{
			(itemList[i] as VipBoardItem).setXPosition(initPos + i * distance + modelPositionOffset);
			(itemList[i] as VipBoardItem).active = true;
		}
	}
	
	/// <summary>
	/// Destroys every listed slot's object, the prototype included when slot 0 is present.
	/// </summary>
	public void destroy()
	{
		foreach (VipBoardItem item in itemList)
		{
			item.destroy();
		}
		itemList.Clear();
	}
	
	//string: xx;nn
	public string this[int index]
	{
		set
		{
			VipBoardItemProp newProp = (itemList[index] as VipBoardItem).getItemProp(value);
			(itemList[index] as VipBoardItem).setIdAndCount(newProp.id, newProp.count, newProp.m_IsHuoBan);
		}
	}
}
