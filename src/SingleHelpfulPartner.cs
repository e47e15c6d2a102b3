/*
 * One slot in a helper-partner list. ShowListHelpfulPartner fills it from the general's row in the
 * general_main table, Clear empties it, and a click on a filled slot sends the group GUID, the
 * general ID and this transform to HelpfulPartnerManager. A partner ID of 0 marks an empty slot:
 * Clear sets it and OnClick tests it.
 */
using UnityEngine;
using StepData;

public class SingleHelpfulPartner : MonoBehaviour
{
    public long m_iSpcGuid;                //出战武将来源仙盟ID
    public int m_iPartnerId;               //出战武将ID

    public UILabel m_NameLabel;            //武将名称
    public UILabel m_LevelLabel;           //武将等级

    public UISprite m_AttackTypeSprite;

    public UISprite m_backSprite;          //武将品阶图片 背景
    public UISprite m_headSprite;          //武将头像

    public UISprite m_LevelSprite;         //武将等级背景图片

    private Table m_generalTable;

	// Use this for initialization
	void Awake () 
    {
        // The head atlas is set once here, so icon names read later from the table must exist in
        // GameUI's heads atlas.
        m_headSprite.atlas = GameUI.Get().m_HeadsAtlas;  //阵法显示界面头像图标

        m_generalTable = TableManager.Get().GetTableFrom("general_main"); ;
	}

    void OnClick()
    {
        if (m_iPartnerId  != 0)
        {
            HelpfulPartnerManager.Get().ChooseHelpfulPartner(m_iSpcGuid, m_iPartnerId, this.transform);
        }
    }
	
    //显示武将信息
    public void ShowListHelpfulPartner(long spcGuid, int generalid, int level)
    {
        // IDs and level are stored before the table check, so even with no table the slot stays
        // clickable, just not redrawn.
        m_iSpcGuid = spcGuid;
        m_iPartnerId = generalid;

        m_LevelLabel.text = level.ToString();

        if (m_generalTable != null)
        {
            string generalicon = m_generalTable.GetIniData(generalid.ToString(), "icon");
            m_headSprite.spriteName = generalicon;
            m_headSprite.transform.parent.gameObject.SetActiveRecursively(true);
            GeneralItem.SetStar(-1, m_iPartnerId, -1, m_headSprite.transform.parent);
            m_NameLabel.text = (m_generalTable.GetIniData(generalid.ToString(), "name"));

            // int.Parse throws if the rank cell is empty or not a number. Violet gets red plus
            // blue, which gives r=1 and b=1 (magenta); unlisted ranks get white.
            eITEMQUALITY _quality = (eITEMQUALITY)(int.Parse(m_generalTable.GetIniData(generalid.ToString(), "rank")));
            switch (_quality)
            {
                case eITEMQUALITY.ITEM_VIOLET:
                    m_backSprite.color = Color.red + Color.blue;
                    break;

                case eITEMQUALITY.ITEM_BLUE:
                    m_backSprite.color = Color.blue;
                    break;

                case eITEMQUALITY.ITEM_GREEN:
                    m_backSprite.color = Color.green;
                    break;

                default:
                    m_backSprite.color = Color.white;
                    break;
            }

            string  attackType = m_generalTable.GetIniData(generalid.ToString(), "type");

            // Codes 1 to 5 choose a sprite, code 6 sets the name "--", and any other code falls
            // back to the code 2 sprite.
            switch (attackType)
            {
                case "1":
                    m_AttackTypeSprite.spriteName = "gaofang";
                    break;

                case "2":
                    m_AttackTypeSprite.spriteName = "gaogong";
                    break;

                case "3":
                    m_AttackTypeSprite.spriteName = "zhiliao";
                    break;

                case "4":
                    m_AttackTypeSprite.spriteName = "qungong";
                    break;

                case "5":
                    m_AttackTypeSprite.spriteName = "qunliao";
                    break;

                case "6":
                    m_AttackTypeSprite.spriteName = "--";
                    break;
              
                default:
                    m_AttackTypeSprite.spriteName = "gaogong";
                    break;
            }

            // Resizes the sprite to the chosen image's native size.
            m_AttackTypeSprite.MakePixelPerfect();

            // Undoes the hiding done by Clear.
            m_AttackTypeSprite.alpha = 1;
            m_headSprite.alpha = 1;
            m_LevelSprite.alpha = 1;
        }
    }

    //隐藏武将信息
    public void Clear()
    {
        // Zeroing the IDs makes OnClick ignore this slot until it is filled again.
        m_iSpcGuid = 0;
        m_iPartnerId = 0;
        m_NameLabel.text = string.Empty;
        m_LevelLabel.text = string.Empty;

        m_backSprite.color = Color.white;

        m_AttackTypeSprite.alpha = 0;

        // Deactivates the head's parent and everything under it; ShowListHelpfulPartner
        // reactivates it.
        m_headSprite.transform.parent.gameObject.SetActiveRecursively(false);
        GeneralItem.SetStar(-1, -1, m_headSprite.transform.parent);
        m_LevelSprite.alpha = 0;
    }
}
