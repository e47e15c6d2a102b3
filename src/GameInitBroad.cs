/*
 * Runs the loading screen: Start registers it with GameInitManager, loads hint texts from the
 * "tips" table, applies the shared font and size, resets progress, and blocks other input behind a
 * large collider. UpdateFileSlider follows GameMain.LoadPercent, and FinishSetting sets every bar
 * and label to full. ChangeSceneInit reuses the screen for scene changes after removing the
 * per-file slider and its label.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class GameInitBroad : MonoBehaviour {

    public UISprite loadingSprite;                                  //进度条图标
    public UISlider loadingFileSlider;                              //单文件进度条
    public UISlider loadingTotalSlider;                             //全部加载进度条
    public UILabel  curProgLabel;                                   //单文件加载进度描述
    public UILabel  totalProgLabel;                                 //全部加载进度描述
    public UILabel  loadingTipsLabel;                               //小提示标签
    public UIFilledSprite fileSliderForeground;
    public UIFilledSprite totalSliderForeground;

    private GameObject totalSlider;

    private UIFont font;

    private UITexture m_BgTexture;

    List<string> tipsList = new List<string>();                     //文字提示链表

    void Start()
    {
        GameInitManager.Get().gameInitBroad = this;
        GameUI.Get().m_GameList.Add(GameInitManager.Get());

        font = GameUI.Get().m_MyFont;

        ReadTipsFile();
        SetFont();
        InitSetting();
        // totalSlider holds the file slider's GameObject; ChangeSceneInit destroys it along with
        // curProgLabel.
        totalSlider = loadingFileSlider.gameObject;

        // The Forbid collider is centred at z -30 and sized 2048 by 1536 while other input is
        // blocked.
        ForbidOperate.Get().ForbidOtherOperate(gameObject, true);

        (transform.FindChild("Forbid").collider as BoxCollider).center = new Vector3(0, 0, -30);
        (transform.FindChild("Forbid").collider as BoxCollider).size = new Vector3(2048, 1536, 0);

        m_BgTexture = transform.FindChild("Texture(ditu)").GetComponent<UITexture>();

        if (m_BgTexture != null)
        {
           
            m_BgTexture.mainTexture = GameClient.m_texture;
            m_BgTexture.transform.localScale = new Vector3(1400, 640, 1);
            m_BgTexture.transform.localPosition = new Vector3(0, 0, 1);
        }

    }

    void ReadTipsFile()
    {
        Table tipstb = TableManager.Get().GetTableFrom("tips");
        if (tipstb != null)
        {
            // Rows are read by keys "1" up to the row count, from the "string" column; a count of
            // 3 reads keys 1, 2 and 3.
            for (int i = 1; i < tipstb.GetIniCount() + 1; i++)
            {
                tipsList.Add(tipstb.GetIniData(i.ToString(), "string"));
            }
        }




    }


    void SetFont()
    {
        gameObject.BroadcastMessage("SetLabel", font, SendMessageOptions.DontRequireReceiver);
        gameObject.BroadcastMessage("SetLabelSize", 24, SendMessageOptions.DontRequireReceiver);
    }

    public void InitSetting()
    {
        if (loadingFileSlider != null)
        {
            loadingFileSlider.sliderValue = 0;
        }

        if (curProgLabel != null)
        {
            curProgLabel.text = "0%";
        }

        if (loadingTotalSlider != null)
        {
            loadingTotalSlider.sliderValue = 0;
            loadingTotalSlider.foreground.GetComponent<UIFilledSprite>().fillAmount = 0;
            totalProgLabel.text = "0%";
        }

        // An empty GameInitData.tips shows a random tip. If it equals dictionary text 10203, that
        // text is shown once and a space is appended, so the next call no longer matches and the
        // else branch clears it; any other value is cleared.
        if (GameInitData.tips == string.Empty)
        {
            if (tipsList.Count > 0)
            {
                // The integer Random.Range excludes its upper bound, so every index stays within
                // the list.
                loadingTipsLabel.text = tipsList[UnityEngine.Random.Range(0, tipsList.Count)].ToString();
            }
        }
        else if (GameInitData.tips == GameUI.Get().GetDicText(10203))
        {
            loadingTipsLabel.text = GameInitData.tips;
            GameInitData.tips = GameUI.Get().GetDicText(10203) + " ";
        }
        else
        {
            GameInitData.tips = string.Empty;
        }

        gameObject.transform.localScale = Vector3.one;
    }

    public void ChangeSceneInit()
    {
        InitSetting();
        if (totalSlider != null)
        {
            Destroy(totalSlider);
            Destroy(curProgLabel.gameObject);
        }

        // Moves the screen to local z -400 after the reset.
        transform.localPosition = new Vector3(0, 0, -400);
    }

    //进度条改变
    public void UpdateFileSlider()
    {
        if (loadingFileSlider != null)
        {
            loadingFileSlider.sliderValue = GameMain.m_sGameMain.LoadPercent();
        }

        if (curProgLabel != null)
        {
            // The percentage is truncated toward zero, so a slider value of 0.456 shows "45%".
            curProgLabel.text = ((int)(loadingFileSlider.sliderValue * 100)).ToString() + "%";
        }
    }

    /// <summary>
    /// Sets both sliders to 1 and both labels to "100%", skipping any reference that is null.
    /// </summary>
    public void FinishSetting()
    {
        if (loadingTotalSlider != null)
        {
            loadingTotalSlider.sliderValue = 1;
        }

        if (loadingFileSlider != null)
        {
            loadingFileSlider.sliderValue = 1;
        }

        if (totalProgLabel != null)
        {
            totalProgLabel.text = "100%";
        }

        if (curProgLabel != null)
        {
            curProgLabel.text = "100%";
        }
    }
}
