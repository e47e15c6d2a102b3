/*
 * Handles the death screen's buttons by GameObject name, calling ChongKaiFuBen, FuHuo, GoBackDoor
 * or GoBackZhuCheng on the board held by DiedReliveManager. The restart and return branches also
 * hide the screen.
 */
using UnityEngine;
using System.Collections.Generic;

public class Diedbut : MonoBehaviour {

    static Dictionary<string,int> cs = null;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    //点击事件
    void OnClick()
    {

        bool Fbdie = false;
        switch (gameObject.name)
        {
            case "Button(chongkai)":
                if(DiedReliveManager.Get().m_Broad != null)
                {
                    DiedReliveManager.Get().m_Broad.ChongKaiFuBen();
                }

                // The screen is hidden here even when m_Broad is null, whereas the FuHuo branch
                // leaves it open.
                DiedReliveManager.Get().Show(false);

                break;
            case "Button(fuhuo)":
                if (DiedReliveManager.Get().m_Broad != null)
                {
                    DiedReliveManager.Get().m_Broad.FuHuo();
                }
                break;
            case "Button(huicheng)":
                if (DiedReliveManager.Get().m_Broad != null)
                {
                    // Sky and hell maps use GoBackDoor; every other map type uses GoBackZhuCheng.
                    if (GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_SKY
                        || GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_HELL)
                    {
                        DiedReliveManager.Get().m_Broad.GoBackDoor();
                    }
                    else
                    {
                        DiedReliveManager.Get().m_Broad.GoBackZhuCheng();
                    }
                }
                DiedReliveManager.Get().Show(false);
                break;

        }
    }
}
