/// <summary>
/// Forwards clicks to subscribers. The parameterless m_OnClickCallBack runs when it has any
/// subscriber, and the sender variant runs only when it does not. The hover and double-press
/// handlers are empty.
/// </summary>
public class SystemSettingButtonMessage : UnityEngine.MonoBehaviour
{

    #region 单按钮的通用处理

    public event CallBack m_OnClickCallBack;

    public event CallBackWithSender m_OnClickCallBackWithSender;

    public event CallBack m_OnReleaseCallBack;

    void OnHover(bool isOver)
    {

    }
    void OnClick()
    {
        if (m_OnClickCallBack != null)
        {
            m_OnClickCallBack();
        }
        else if (m_OnClickCallBackWithSender != null)
        {
            m_OnClickCallBackWithSender(gameObject);
        }
    }
    void OnDoublePressed()
    {
    }
    #endregion
}
