/*
 * Target info panel. Start links to ObjectManager's shared ObjectData, registers with the manager,
 * builds ten buff slots, and shows the current target if there is one. UpdateData copies name,
 * level and blood into the labels and slider. Clicking opens the detail view for role objects.
 */
using UnityEngine;

public class ObjectNewBroad : MonoBehaviour
{
    private ObjectData mobjData;

    private UILabel m_ObjNameLabel;
    private UILabel m_LevelLabel;
    private UILabel m_BloodLabel;
    private UISlider m_BloodSlider;

    void Start()
    {
        mobjData = ObjectManager.Get().objectData;
        ObjectManager.Get().objectBroad = this;
        GameUI.Get().m_GameList.Add(ObjectManager.Get());

        gameObject.GetComponent<UIAnchor>().uiCamera = GameUI.Get().m_UICamera;

        m_ObjNameLabel = transform.FindChild("Objectname").GetComponent<UILabel>();
        m_LevelLabel = transform.FindChild("Level Label").GetComponent<UILabel>();
        m_BloodLabel = transform.FindChild("FloatLabel (Blood)").GetComponent<UILabel>();
        m_BloodSlider = transform.FindChild("Slider (BloodSlider)").GetComponent<UISlider>();

        // Children Sprite(buf0) to Sprite(buf9) must all exist. Each gets a BuffItem, is hidden,
        // and is appended to the static BufferBroad list.
        for (int i = 0; i < 10; i++)
        {
            BuffItem item = (transform.FindChild("Buff/Sprite(buf" + i + ")")).gameObject.AddComponent<BuffItem>();
            item.gameObject.SetActiveRecursively(false);
            BufferBroad.m_ObjectBuffUIList.Add(item);
        }
        SetFont();

        // The target is cast with "as", so a target that is not an ObjMonster is passed as null.
        if (GameMain.m_sGameMain.m_Me.m_Target != null)
        {
            ObjectManager.Get().Show(GameMain.m_sGameMain.m_Me.m_Target as ObjMonster, ObjectManager.Get().m_type, true);
        }
    }

    private void SetFont()
    {
        this.gameObject.BroadcastMessage("SetLabel", GameUI.Get().m_MyFont, SendMessageOptions.DontRequireReceiver);
        this.gameObject.BroadcastMessage("SetLabelSize", (int)22, SendMessageOptions.DontRequireReceiver);
    }


    public void UpdateData(string type)
    {
        //显示数据     
        m_ObjNameLabel.text = mobjData.textName;


        m_LevelLabel.text = mobjData.nLevel.ToString();
        // A max blood of zero or below shows an empty slider and "0/0", so no division by zero
        // happens.
        if (mobjData.iMaxBlood > 0)
        {
            // A ratio of 1 or more sets the slider to 1; for example, 150/100 shows a full slider
            // while the label still reads "150/100".
            if (mobjData.iBlood / (float)mobjData.iMaxBlood >= 1 && m_BloodSlider.sliderValue != 1)
            {
                m_BloodSlider.sliderValue = 1;
            }
            else
            {
                m_BloodSlider.sliderValue = mobjData.iBlood / (float)mobjData.iMaxBlood;
            }

            m_BloodLabel.text = mobjData.iBlood.ToString() + "/" + mobjData.iMaxBlood.ToString();
        }
        else
        {
            m_BloodSlider.sliderValue = 0;
            m_BloodLabel.text = "0/0";
        }
        // The Foreground fill copies the slider value so the filled sprite matches the slider.
        m_BloodSlider.transform.FindChild("Foreground").GetComponent<UIFilledSprite>().fillAmount = m_BloodSlider.sliderValue;
    }

    void OnClick()
    {
        // Only objects of type Role open the detail view.
        if (mobjData.ObjType == (int)eObjType.Role)
        {
            OtherDetailManager.Get().SetData(mobjData.ObjGuid, mobjData.textName, true);
            OtherDetailManager.Get().Show(true);
        }
    }
}
