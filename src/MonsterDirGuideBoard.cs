/*
 * Positions an on-screen arrow toward a monster. Awake registers this board with
 * MonsterDirGuideManger and adds the manager to GameUI's game list. SetPosAndDir moves the board
 * and turns the arrow sprite.
 */
using UnityEngine;

public class MonsterDirGuideBoard : MonoBehaviour 
{
	UISprite m_sprJianTou;
    void Awake()
    {
        MonsterDirGuideManger.Get().m_Board = this;
        GameUI.Get().m_GameList.Add(MonsterDirGuideManger.Get());

		m_sprJianTou = transform.FindChild("GameObject/Sprite (tuichudi)").GetComponent<UISprite>();
    }
	
	// Use this for initialization
	void Start () 
	{
		Reset();
	}
    
	public void Reset()
    {

	}

    void Update()
    {

    }

	public void SetPosAndDir(Vector3 pos, EM_MONSTERGUIDEDIR dir)
	{
		// Nothing changes when the position is unchanged, so a new direction at the same position
		// leaves the arrow's rotation as it was.
		if(transform.position!=pos)
		{
			transform.position =pos;
			// Local z is forced to -10 after the world move.
			Vector3 v3 = new Vector3(transform.localPosition.x,transform.localPosition.y,-10);
			transform.localPosition =v3;

			if(m_sprJianTou!=null)
			{
				switch(dir)
				{
				case EM_MONSTERGUIDEDIR.DIR_UP:
					m_sprJianTou.transform.eulerAngles = new Vector3(0,0,270);
					break;
				case EM_MONSTERGUIDEDIR.DIR_DOWN:
					m_sprJianTou.transform.eulerAngles = new Vector3(0,0,90); 
					break;
				case EM_MONSTERGUIDEDIR.DIR_LEFT:
					m_sprJianTou.transform.eulerAngles = new Vector3(0,0,0);
					break;
				case EM_MONSTERGUIDEDIR.DIR_RIGHT:
					m_sprJianTou.transform.eulerAngles = new Vector3(0,0,180);
					break;
				}
			}
		}
	}
}
