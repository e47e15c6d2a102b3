/*
 * Drives one entry in the activity list. Clicking it makes its ActivityYYNew the board's current
 * one and shows its details. NewData redraws the entry's title and state badge from m_data, and
 * hides the entry when there is no data.
 */
using UnityEngine;

public class ActivityYYNewScript : MonoBehaviour
{
	public ActivityYYNew m_data = null;
	public UILabel m_NameLabel = null;
    public UICheckbox m_checkbox = null;
    public UISprite m_StateSprite = null;
    private void OnClick()
    {
        // The board's current activity is set before ShowDetail runs.
        ActivityYYNewManager.Get().m_yynewBoard.m_curActivityYY = m_data;
        ActivityYYNewManager.Get().m_yynewBoard.ShowDetail(m_data);
    }

	public void NewData()
	{
		if(m_data != null)
		{
			m_NameLabel.text = string.Empty;
            m_NameLabel.SetLabelSize(24);
            char[] charArr = m_data.m_strTitle.ToCharArray();
            for (int i = 0; i < charArr.Length;++i)
            {
                m_NameLabel.text += charArr[i].ToString();
                // A line break follows the fourth character only when the title is longer than
                // four. For example, a six-character title shows as four characters, a newline,
                // then two.
                if (i == 3 && charArr.Length >4)
                    m_NameLabel.text += "\n";
            }

            // Entries that have given their award or have ended show a badge sprite and hide the
            // title by making it transparent. Every other state hides the badge instead.
            switch (m_data.m_State)
            {
                case MarketActivityStateNew.GOTAWARD:
                    m_StateSprite.spriteName = "yiwancheng";
                    m_StateSprite.color = Color.white;
                    m_NameLabel.color = Color.clear;
                    break;
                case MarketActivityStateNew.OVER:
                    m_StateSprite.spriteName = "yijieshu";
                    m_StateSprite.color = Color.white;
                    m_NameLabel.color = Color.clear;
                    break;
                default:
                    m_StateSprite.color = Color.clear;
                    m_NameLabel.color = Color.white;
                    break;
            }
            m_StateSprite.MakePixelPerfect();
            transform.localScale =  Vector3.one;
		}
		else
		{
            // Zero scale on x and y hides an entry with no data while its object stays active.
            transform.localScale =new Vector3(0,0,1);
		}
	}
}
