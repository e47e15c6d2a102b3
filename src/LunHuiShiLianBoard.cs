/*
 * Drives the reincarnation-trial board: one dungeon detail is shown per page, chosen from
 * m_fbDetailList, and the player moves between pages with a horizontal swipe. Start registers the
 * board with several managers, styles the sprites and sets up the first page. InitClose recomputes
 * the page count, makes sure a current dungeon is picked, then redraws the detail and the prize
 * slots. curPage is 1-based and always points at the current dungeon in the shared data.
 * ChangeLHSLPage keeps it inside the range 1 to totalPage.
 */
using UnityEngine;
using System.Collections.Generic;

public class LunHuiShiLianBoard : MonoBehaviour
{
    public UILabel m_tipsLabel;
    public UILabel m_strengthLabel1;
    public UISlider m_strengthSlider;
    public List<UISprite> huawendituList = new List<UISprite>();
    public List<UISprite> huawenList = new List<UISprite>();
    public UILabel m_descLabel1;
    public UILabel m_descLabel2;
    public List<BagItemBroad> m_teamPrizeList = new List<BagItemBroad>();
    public List<UISprite> m_numSprites = new List<UISprite>();
    public UILabel m_anniuLabel;
    public UILabel m_conditionLabel;
    public UISprite m_stateSprite;
    public Transform m_teamLeftTransf;
    public Transform m_teamrightTransf;
    public Transform m_chongLeftTransf;
    public Transform m_chongRightTransf;
    public Transform m_detailTransf;
    public Transform m_anniuTransf;
    /// <summary>
    /// The base position of the dungeon-number digits. Two-digit ids are placed 7 units left and
    /// right of it.
    /// </summary>
    private Vector3 numspriteV3 = new Vector3(52.7f,127.8f,-3f);
    private int curPage = 1;
    private int totalPage = 1;

    void Start()
    {
        LunHuiShiLianManager.Get().m_Board = this;
        GameUI.Get().m_GameList.Add(LunHuiShiLianManager.Get());
        MapManager.Get().m_LunHuiBroad = this;
        // Passes this transform, a zero vector and the LunHuiShiLian manager to
        // GodRegionManager.SetParent.
        GodRegionManager.Get().SetParent(transform, new Vector3(), LunHuiShiLianManager.Get());

        Transform infoTransf = transform.Find("Background/Sprite (huodongjianjie)");
        // Stretches the activity-intro sprite to 111 by 33 instead of its pixel size.
        infoTransf.localScale = new Vector3(111, 33, 1);
        for (int i = 0; i < huawendituList.Count; i++)
        {
            huawendituList[i].atlas = GameUI.Get().m_PubBGAtlas;
            huawendituList[i].spriteName = "huanwenditu";
        }
        for (int i = 0; i < huawenList.Count; i++)
        {
            huawenList[i].atlas = GameUI.Get().m_PubBGAtlas;
            huawenList[i].spriteName = "huawen";
            huawenList[i].MakePixelPerfect();
        }    
        m_anniuLabel.text = GameUI.Get().GetDicText(26075);
        m_descLabel1.text = GameUI.Get().GetDicText(26076);
        m_descLabel2.text = GameUI.Get().GetDicText(26077);
        UpdateStrengthShow();
        curPage = 1;
        SetFont();
        totalPage = LunHuiShiLianManager.Get().m_Data.m_fbDetailList.Count;
        // An empty dungeon list clears the current dungeon but still counts as one page, which
        // keeps both page arrows hidden. Otherwise the board opens on the first dungeon.
        if (totalPage == 0)
        {
            LunHuiShiLianManager.Get().m_Data.m_curFB = null;
            totalPage = 1;
        }
        else
        {
            LunHuiShiLianManager.Get().m_Data.m_curFB = LunHuiShiLianManager.Get().m_Data.m_fbDetailList[0];
        }
        NewComerGuideManager.Get().m_Dic[38].Add(4, transform.FindChild("Detail/Enter Map Button").gameObject);

        InitClose();

    }
    void SetFont()
    {
        gameObject.BroadcastMessage("SetLabel", GameUI.Get().m_MyFont, SendMessageOptions.DontRequireReceiver);
    }

    public void InitClose()
    {
        // The page count is read again on each call, so the board adjusts if the dungeon list
        // changed. An existing current dungeon is kept, and only a null one is reset to the first
        // entry.
        totalPage = LunHuiShiLianManager.Get().m_Data.m_fbDetailList.Count;

        if (totalPage == 0)
        {
            LunHuiShiLianManager.Get().m_Data.m_curFB = null;
            totalPage = 1;
        }
        else
        {
            if (LunHuiShiLianManager.Get().m_Data.m_curFB == null)
            {
                LunHuiShiLianManager.Get().m_Data.m_curFB = LunHuiShiLianManager.Get().m_Data.m_fbDetailList[0];
            }            
        }
        UpdateUI();
        UpdateShiLianPrize();
    }

    private float m_MouseDownPosX;
    private bool m_bMouseDown = false;
    private bool m_bUIPressed = false;

    void Update()
    {

        // A swipe only counts after BeginGlide has set m_bUIPressed. The press stores the x
        // position, and on release the horizontal distance is measured.
        if (m_bUIPressed)
        {
            if (Input.GetMouseButtonDown(0)
                || (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began))
            {
                m_bMouseDown = true;
                m_MouseDownPosX = GameInput.Get().GetPosX();
            }

            if (Input.GetMouseButtonUp(0)
                || (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Ended))
            {
                float f = GameInput.Get().GetPosX() - m_MouseDownPosX;
                // Only releases more than 50 units from the press point turn the page. Moving left
                // (f < 0) passes true, which goes to the next page. After a page turn BeginGlide
                // must be called again; a shorter release leaves swiping armed.
                if ((m_bMouseDown && Mathf.Abs(f) > 50.0f))
                {
                    bool bLeft = (f < 0);
                    ChangeLHSLPage(bLeft);
                    m_bUIPressed = false;
                }
            }
        }
        
    }
    public void BeginGlide()
    {
        m_bUIPressed = true;
    }


    private void UpdateUI()
    {
        // With no current dungeon, the detail panel is hidden by setting its scale to zero and
        // nothing else is updated.
        if (LunHuiShiLianManager.Get().m_Data.m_curFB != null)
        {
            m_detailTransf.localScale = Vector3.one;
            FuBenDetail detal = LunHuiShiLianManager.Get().m_Data.m_curFB;

            transform.localScale = Vector3.one;
            m_conditionLabel.text = LunHuiShiLianManager.Get().GetEnterCondition(detal.m_fbid);
            m_tipsLabel.text = string.Format(GameUI.Get().GetDicText(26050), detal.m_phystrengthCost);
            string str = detal.m_fbid.ToString();
            // Digit sprites are named after the digits themselves. A one-digit id hides the second
            // sprite and centres the first. Otherwise the first two characters of the id go into
            // the two sprites, on either side of the base position.
            if (str.Length == 1)
            {
                m_numSprites[1].transform.localScale = Vector3.zero;
                m_numSprites[0].transform.localPosition = numspriteV3;
                m_numSprites[0].spriteName = str[0].ToString();
                m_numSprites[0].MakePixelPerfect();
            }
            else
            {
                m_numSprites[0].transform.localPosition = numspriteV3+ (Vector3.left * 7);
                m_numSprites[1].transform.localPosition = numspriteV3+(Vector3.right * 7);
                m_numSprites[0].spriteName = str[0].ToString();
                m_numSprites[1].spriteName = str[1].ToString();
                m_numSprites[1].MakePixelPerfect();
            }
            switch (detal.m_fbstate)
            {
                // In state TWMS_NORMAL_1 the state sprite is white, the action button is hidden
                // and the enter condition is shown. In any other state the sprite turns
                // transparent, the button appears and the condition is faded out.
                case TeamWorkMapState.TWMS_NORMAL_1:

                    m_stateSprite.color = Color.white;
                    m_anniuTransf.localScale = Vector3.zero;
                    m_conditionLabel.alpha = 1f;
                    break;
                default:
                    m_stateSprite.color = Color.clear;
                    m_anniuTransf.localScale = Vector3.one;
                    m_conditionLabel.alpha = 0f;
                    break;
            }

            ShowLeftOrRightButton(curPage, totalPage, m_chongLeftTransf, m_chongRightTransf);
        }
        else
        {
            m_detailTransf.localScale = Vector3.zero;
        }
    }

    private void UpdateShiLianPrize()
    {
        if (LunHuiShiLianManager.Get().m_Data.m_curFB != null)
        {
            FuBenDetail detal = LunHuiShiLianManager.Get().m_Data.m_curFB;

            // Prize slots are grown by cloning slot 0, and at least one slot must already exist.
            // Each clone is placed 99 units per index to the right of slot 0. For example, with 2
            // slots and 4 prizes, clones Prize2 and Prize3 sit at offsets 198 and 297.
            if (m_teamPrizeList.Count < detal.m_teamPrize.Count)
            {
                int i = detal.m_teamPrize.Count - m_teamPrizeList.Count;
                for (int j = 0; j < i; j++)
                {
                    GameObject newobj = Instantiate(m_teamPrizeList[0].gameObject) as GameObject;
                    newobj.name = "Prize" + m_teamPrizeList.Count;
                    newobj.transform.parent = m_teamPrizeList[0].transform.parent;
                    newobj.transform.localScale = Vector3.one;
                    newobj.transform.localPosition = m_teamPrizeList[0].transform.localPosition + new Vector3(m_teamPrizeList.Count * 99, 0, 0);
                    m_teamPrizeList.Add( newobj.GetComponent<BagItemBroad>() );
                }
            }
            else
            {
                // When there are more slots than prizes, the extra ones are hidden, not destroyed,
                // so a later dungeon with more prizes can reuse them.
                for(int i = detal.m_teamPrize.Count; i < m_teamPrizeList.Count; i++)
                {
                    m_teamPrizeList[i].gameObject.SetActive( false );
                }
            }

            for( int i = 0; i < detal.m_teamPrize.Count; i++ )
            {
                m_teamPrizeList[i].gameObject.SetActive(true);
                m_teamPrizeList[i].m_Item = Item.GetItem(detal.m_teamPrize[i], 0);
                m_teamPrizeList[i].Refresh(m_teamPrizeList[i].m_Item);
                
            }
            // Resets the prize container's position after the slots are filled.
            m_teamPrizeList[0].transform.parent.localPosition = Vector3.zero;
            
        }
    }

    public void ChangeLHSLPage(bool right)
    {
        if (right)
        {
            if (curPage < totalPage)
            {
                curPage++;
            }
        }
        else
        {
            if (curPage > 1)
            {
                curPage--;
            }
        }
        // After clamping, the current dungeon is the list entry at curPage - 1, so page 1 is index
        // 0. InitClose then redraws the board.
        LunHuiShiLianManager.Get().m_Data.m_curFB = LunHuiShiLianManager.Get().m_Data.m_fbDetailList[curPage - 1];
        InitClose();
    }

    void ShowLeftOrRightButton(int cur, int total, Transform left, Transform right)
    {
        if (left == null)
        {
            return;
        }
        // The arrows are hidden by setting their scale to zero. With one page both are hidden, on
        // the first page only the right arrow shows, on the last page only the left one, and in
        // between both show.
        if (total == 1)
        {
            left.localScale = Vector3.zero;
            right.localScale = Vector3.zero;
        }
        else if (cur == 1)
        {
            left.localScale = Vector3.zero;
            right.localScale = Vector3.one;
        }
        else if (cur == total)
        {
            left.localScale = Vector3.one;
            right.localScale = Vector3.zero;
        }
        else
        {
            left.localScale = Vector3.one;
            right.localScale = Vector3.one;
        }
    }

    public void UpdateStrengthShow()
    {
        // The limit comes from the Phylimit column of the vip table row for the player's VIP
        // level. For example, 60 stamina against a limit of 120 shows "60/120" and sets the slider
        // to 0.5.
        m_strengthLabel1.text = GameMain.m_sGameMain.m_Me.m_PlayerData.m_iStrength.ToString() + "/" + TableManager.Get().GetTableFrom("vip").GetIniData(GameMain.m_sGameMain.m_Me.GetVipLv().ToString(), "Phylimit");
        m_strengthSlider.sliderValue = GameMain.m_sGameMain.m_Me.m_PlayerData.m_iStrength * 1.0f / System.Convert.ToInt32(TableManager.Get().GetTableFrom("vip").GetIniData(GameMain.m_sGameMain.m_Me.GetVipLv().ToString(), "Phylimit"));
    }

    public void ResetUI()
    {
        // Only moves back to page 1 and the first dungeon. It does not redraw, and it leaves
        // totalPage unchanged when the list is non-empty.
        if (LunHuiShiLianManager.Get().m_Data.m_fbDetailList.Count > 0)
        {
            LunHuiShiLianManager.Get().m_Data.m_curFB = LunHuiShiLianManager.Get().m_Data.m_fbDetailList[0];
            curPage = 1;
        }
        else
        {
            curPage = 1;
            totalPage = 1;
        }
    }
}
