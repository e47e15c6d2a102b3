/*
 * Holds notice flags, their timers and a key/box id map. SetData updates the login and VIP gift
 * flags from incoming values.
 */
using System.Collections.Generic;
using UnityEngine;

public class BubbleData
{
    public Dictionary<int, int> m_keyAndBoxDic = new Dictionary<int, int>();
    public Dictionary<int, string> m_noticeDic = new Dictionary<int, string>();
    public byte m_loginNotice;//byte==char
    public byte m_treasureBox;
    public byte m_skillNotice;
    public byte m_partnerNotice;
    public byte m_signNotice;
    public byte m_buyVipGift;
    public byte m_openPartnerBoxNotice;
    public byte m_IntensifyNotice;
    public float m_loginNoticeTime;
    public float m_partnerNoticeTime;
    public float m_OpenpartnerBoxNoticeTime;
    public float m_fIntensifyTime;
    public BubbleData()
    {
        // Each pair is added in both directions, so either id maps to its partner: 2520011 gives
        // 2520021 and 2520021 gives 2520011. Adding a key twice would throw.
        m_keyAndBoxDic.Add(2520011, 2520021);
        m_keyAndBoxDic.Add(2520012, 2520022);
        m_keyAndBoxDic.Add(2520013, 2520023);
        m_keyAndBoxDic.Add(2520014, 2520024);
        m_keyAndBoxDic.Add(2520015, 2520025);
        m_keyAndBoxDic.Add(2520021, 2520011);
        m_keyAndBoxDic.Add(2520022, 2520012);
        m_keyAndBoxDic.Add(2520023, 2520013);
        m_keyAndBoxDic.Add(2520024, 2520014);
        m_keyAndBoxDic.Add(2520025, 2520015);
    }
    public void SetData(byte loginnotice, byte buyvipgift)
    {
        if (loginnotice != 2)//针对2级返回，变为无状态
        {
            m_loginNotice = loginnotice;
        }
        m_buyVipGift = buyvipgift;
        // This check reads the stored flag, not the argument, so a kept 1 also restarts the timer:
        // stored 1 plus incoming 2 still sets m_loginNoticeTime to 300.
        if (m_loginNotice == 1)
        {
            m_loginNoticeTime = 300f;//登录宝箱刷新时间
        }
    }
}
