using UnityEngine;

/// <summary>
/// Settings: music, sound effects, scene and attack effects, hiding other players, and the Weibo
/// links. The effect and hide settings are static, read by the objects as they play (ObjMonster,
/// ObjOther) and by GameMain's offer to turn them off. The board (SystemSettingBoard) shows inside
/// the newcomer helper's settings tab; its switches are MyUIDragObject on/off switches and its
/// buttons SystemSettingButtonMessage, bound once the board has loaded.
/// </summary>
public class SystemSettingBoardManager : UIBase
{
    static SystemSettingBoardManager m_Manager = null;
    public SystemSettingBoard m_Board = null;

    public static bool playSceneEffect = true;      //场景特效
    public static bool playAttackEffect = true;     //攻击特效
    public static bool hideOther = false;           //隐藏其他玩家

    public SystemSettingBoardManager()
    { }

    public static SystemSettingBoardManager Get()
    {
        if (m_Manager == null)
        {
            m_Manager = new SystemSettingBoardManager();
            m_Manager.Init();
        }
        return m_Manager;
    }

    public override void Init()
    {
        m_Name = "SystemSettingBoardManager";
        m_SrcName = "SystemSettingBoard";
    }

    public override void Show(bool isShow)
    {
        m_isOpen = isShow;
        // The board loads once; initBoard binds its switches when it has arrived.
        if (!m_is_SendLoad)
        {
            m_is_SendLoad = true;
            EUI.Get().Load(m_SrcName, initBoard, isShow);
        }
        if (m_Board != null)
        {
            m_Board.gameObject.SetActiveRecursively(isShow);
            if (isShow)
            {
                UpdateSwitches();
            }
        }
    }

    void initBoard(bool isShow)
    {
        if (m_Board.setList != null)
        {
            foreach (UISprite sprite in m_Board.setList)
            {
                sprite.atlas = GameUI.Get().m_PubBGAtlas;
            }
        }
        if (m_Board.setColorList != null)
        {
            foreach (UISprite sprite in m_Board.setColorList)
            {
                sprite.color = GameUI.Get().m_BGColor2;
            }
        }
        m_Board.gameObject.BroadcastMessage("SetLabel", GameUI.Get().m_MyFont, SendMessageOptions.DontRequireReceiver);

        // Handlers are added with +=, so only here, once per board.
        GetSwitch(m_Board.music).m_CallBackWithBool += music;
        GetSwitch(m_Board.soundEffect).m_CallBackWithBool += soundEffect;
        GetSwitch(m_Board.sceneEffect).m_CallBackWithBool += sceneEffect;
        GetSwitch(m_Board.attackEffect).m_CallBackWithBool += attackEffect;
        m_Board.hideOtherPlayer.GetComponent<SystemSettingButtonMessage>().m_OnClickCallBackWithSender += hideOtherPlayer;
        m_Board.weiboSina.GetComponent<SystemSettingButtonMessage>().m_OnClickCallBack += NewComerHelperManager.Get().openSina;
        m_Board.weiboTencent.GetComponent<SystemSettingButtonMessage>().m_OnClickCallBack += NewComerHelperManager.Get().openTencent;
        m_Board.close.GetComponent<SystemSettingButtonMessage>().m_OnClickCallBack += close;

        // A Show(false) that came while the board was loading wins over the load's own show.
        if (m_isOpen)
        {
            UpdateSwitches();
        }
        else
        {
            m_Board.gameObject.SetActiveRecursively(false);
        }
    }

    MyUIDragObject GetSwitch(Transform trans)
    {
        return trans.GetComponent<MyUIDragObject>();
    }

    /// <summary>
    /// Puts each switch where the setting is, without calling back.
    /// </summary>
    void UpdateSwitches()
    {
        GetSwitch(m_Board.music).SetToggle(PlayerPrefs.GetInt("Music", 1) == 1);
        GetSwitch(m_Board.soundEffect).SetToggle(NGUITools.soundVolume > 0f);
        GetSwitch(m_Board.sceneEffect).SetToggle(playSceneEffect);
        GetSwitch(m_Board.attackEffect).SetToggle(playAttackEffect);
        MyUIDragObject hide = GetSwitch(m_Board.hideOtherPlayer);
        if (hide != null)
        {
            hide.SetToggle(hideOther);
        }
    }

    /// <summary>
    /// The music setting is kept in PlayerPrefs "Music" (1 on, 0 off), where a channel SDK may
    /// also have put it before login.
    /// </summary>
    void music(bool isOn)
    {
        PlayerPrefs.SetInt("Music", isOn ? 1 : 0);
    }

    void soundEffect(bool isOn)
    {
        NGUITools.soundVolume = isOn ? 1f : 0f;
    }

    public void sceneEffect(bool isOn)
    {
        playSceneEffect = isOn;
        if (m_Board != null)
        {
            GetSwitch(m_Board.sceneEffect).SetToggle(isOn);
        }
    }

    public void attackEffect(bool isOn)
    {
        playAttackEffect = isOn;
        if (m_Board != null)
        {
            GetSwitch(m_Board.attackEffect).SetToggle(isOn);
        }
    }

    /// <summary>
    /// Each click turns hiding of the other players on or off; the players already in the scene
    /// show or hide their models at once (ObjOther.UpdateEuip asks IsModelVisible).
    /// </summary>
    public void hideOtherPlayer(GameObject sender)
    {
        hideOther = !hideOther;
        if (m_Board != null)
        {
            MyUIDragObject hide = GetSwitch(m_Board.hideOtherPlayer);
            if (hide != null)
            {
                hide.SetToggle(hideOther);
            }
        }
        foreach (MyObj obj in ObjManager.Get().m_ObjArray)
        {
            if (obj.GetObjType() == OBJ_TYPE.OBJ_TYPE_OTHER)
            {
                obj.UpdateEuip();
            }
        }
    }

    /// <summary>
    /// The board sits inside the newcomer helper when that exists, so closing closes the helper.
    /// </summary>
    void close()
    {
        if (NewComerHelperManager.Get().m_NewComerHelperBroad != null)
        {
            NewComerHelperManager.Get().Show(false);
        }
        else
        {
            Show(false);
        }
    }
}
