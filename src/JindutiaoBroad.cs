/*
 * Every frame, sets one slider to GameMain's LoadPercent and the other to gameInitData's overall
 * progress.
 */
using UnityEngine;

public class JindutiaoBroad : MonoBehaviour
{
    public GameInitData gameInitData;

    public UISlicedSprite m_background;

    public UISlicedSprite m_logo;

    public UILabel m_tishi;

    public UISlider m_wenjianslider;

    public UISlider m_zongslider;

    private void ReadTipsFile()
    {
    }

    private void Start()
    {
        this.gameInitData = GameInitManager.Get().gameInitData;
    }

    private void Update()
    {
        this.m_wenjianslider.sliderValue = GameMain.m_sGameMain.LoadPercent();
        // Both values are cast to float, so 3 of 12 gives 0.25 rather than integer 0.
        this.m_zongslider.sliderValue = ((float) this.gameInitData.totaldata) / ((float) this.gameInitData.totalDataCount);
    }
}
