/*
 * Handles clicks on the barracks race-selection panel by switching on the clicked GameObject's
 * name. The checkboxes write race ID 1, 2 or 3 into the shared static
 * BarracksBroad.s_iSelectRaceID. The ok and random buttons open a confirmation notice and set
 * BarracksBroad.s_IsRandom. The ok2 button then sends either a random-join or a join-by-race
 * message, depending on that flag, and closes the notice.
 */
using UnityEngine;
using System.Collections.Generic;

public class BarracksBut : MonoBehaviour {

    static Dictionary<string, int> cq;
 
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    void OnClick()
    {
        // Each case matches an exact GameObject name, and there is no default case, so a button
        // with any other name does nothing.
        switch (this.name)
        { 
            case "Button(ok)":
                //判断是否选择了兵营
                if(BarracksBroad.s_iSelectRaceID == -1)//如果没有选择会报错
                {
                     return ;
                }
                // The selected race's name is put into the confirmation text, and s_IsRandom is
                // cleared so that ok2 sends the chosen race instead of a random request.
                BarracksManager.Get().m_broad.ShowNotice(true, 0, GetContent(BarracksBroad.s_iSelectRaceID), false);
                BarracksBroad.s_IsRandom = false;
                 break;
            case "Button(random)":
               BarracksBroad.s_IsRandom = true;
                BarracksManager.Get().m_broad.ShowNotice(true, 0, GameUI.Get().GetDicText(29007), false);
                break;
           case "Checkbox(ren)":
                BarracksBroad.s_iSelectRaceID = 1;
                break;
            case "Checkbox(xian)":
                BarracksBroad.s_iSelectRaceID = 2;
                break;
            case "Checkbox(yao)":
                BarracksBroad.s_iSelectRaceID = 3;
                break;
            // Which message goes out depends on whether ok or random was pressed last, because
            // each of them overwrites s_IsRandom.
            case "Button(ok2)":
                //判断
                if (BarracksBroad.s_IsRandom)
                {
                    BarracksManager.Get().SendRandomMsg();
                }
                else
                {
                    //发送选择消息
                    BarracksManager.Get().SendJoinMsgToSer((byte)BarracksBroad.s_iSelectRaceID);

                }
                BarracksManager.Get().m_broad.ShowNotice(false, 0, string.Empty, false);
                break;
            case "Button(cancel)":
                BarracksManager.Get().m_broad.ShowNotice(false, 0, string.Empty, true);

                break;
             case "Button(center)":
                 BarracksManager.Get().m_broad.ShowNotice(false , 0 ,string.Empty, false);
                break;
        }

    }
    /// <summary>
    /// Formats dictionary text 29008 with the race name. For example, ID 2 fills its placeholder
    /// with dictionary text 29010, and an ID outside 1 to 3 fills it with an empty string.
    /// </summary>
    public static string GetContent(int barracksID)
    {
        string content = string.Format(GameUI.Get().GetDicText(29008), GetBarracksNameById(barracksID));
        return content;
    }
    public static string GetBarracksNameById(int raceid)
    {
        switch(raceid)
        {                                                                         
            case 1:
                return GameUI.Get().GetDicText(29009);
            case 2:
                return GameUI.Get().GetDicText(29010);
            case 3:
                return GameUI.Get().GetDicText(29011);
            default:
                return string.Empty;
        }
    }
}
