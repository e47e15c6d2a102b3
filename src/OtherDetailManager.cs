/*
 * Shows another player's detail board. SetData stores the player's guid, name and whether the
 * challenge button is enabled, and every later show or hide applies that flag to the board.
 * Opening and closing also pass the show flag to ForbidOtherOperate for the board's object.
 */
using UnityEngine;
public class OtherDetailManager : UIBase
{
    static OtherDetailManager m_Manager = null;
    public OtherDetailBroad m_detailBroad;
    public OtherDetailData m_detailData;

    public bool m_TiaoZhanButActive = true ;


    public OtherDetailManager()
    { }
    public static OtherDetailManager Get()
    {
        if (m_Manager == null)
        {
            m_Manager = new OtherDetailManager();
        }
        return m_Manager;
    }
    public override void Init()
    {
        m_Name = "OtherDetailManager";
        m_SrcName = "OtherDetailBroad";
        m_detailData = new OtherDetailData();
    }
    public override void Show(bool isShow)
    {
        m_isOpen = isShow;

        if (!m_is_SendLoad)
        {
            m_is_SendLoad = true;
            //加载UI
            EUI.Get().Load(m_SrcName);
        }

        if (m_detailBroad != null)
        {
            m_detailBroad.gameObject.SetActiveRecursively(isShow);
            ForbidOperate.Get().ForbidOtherOperate(m_detailBroad.gameObject, isShow);
            m_detailBroad.SetTiaoZhanBtnActive(m_TiaoZhanButActive);
        }
    }

    /// <summary>
    /// Call before Show. The flag defaults to true and is kept until the next SetData.
    /// </summary>
    public void SetData(long guid, string fname, bool TiaoZhanButActive = true)
    {
        m_detailData.otherguid = guid;
        m_detailData.othername = fname;

        m_TiaoZhanButActive = TiaoZhanButActive;

    }
}
