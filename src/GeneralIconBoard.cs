/*
 * A draggable board driven by GeneralIconBoardManager: Awake registers it with the manager, styles
 * child labels with the shared font at size 24 and hands the sure button to the newcomer guide.
 * Its Again, Sure and OnDisable handlers act only through the managers, and GeneralData just holds
 * per-general fields.
 */
using UnityEngine;

public class GeneralData
{
  public int m_Id;                  // id
  public int m_iIsZhaoMu;           // 是否招募
  public int m_iLevel;              // 武将等级
  public int m_iIsChuZhan;          // 武将是否已经被派遣
  public int m_iCurSoul;            // 当前魂魄值
}

public class GeneralIconBoard : MonoBehaviour
{
	public Transform item;

	public UILabel m_lblAgain;
	public UILabel m_lblSure;
	
	public GameObject m_goButtons;

  void Awake() //初始化
  {

    GeneralIconBoardManager.Get().board = this;
    gameObject.AddComponent<DragWindow>();
    
    gameObject.BroadcastMessage("SetLabel", GameUI.Get().m_MyFont, SendMessageOptions.DontRequireReceiver);
    gameObject.BroadcastMessage("SetLabelSize", 24, SendMessageOptions.DontRequireReceiver);

    NewComerGuideManager.Get().m_Dic[14].Add(4, transform.FindChild("button/Button(sure)").gameObject);
    NewComerGuideManager.Get().m_Dic[22].Add(4, transform.FindChild("button/Button(sure)").gameObject);
  }

  void OnDisable()
  {
    GeneralIconBoardManager.Get().Clear();
  }

  void Again()
  {
    GeneralIconBoardManager.Get().Clear();

    // Clear runs first. Then the manager's current type picks the argument: WISHING_NEER sends 0,
    // and any other type sends 10.
    if (GeneralIconBoardManager.Get().m_eCurType == WISHING_TYPE.WISHING_NEER)
    {
      WishPoolManager.Get().DealShangXiangEvent(0);
    }
    else
    {
      WishPoolManager.Get().DealShangXiangEvent(10);
    }
  }

  void Sure()
  {
    GeneralIconBoardManager.Get().Show(false);
  }
}
