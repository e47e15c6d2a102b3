/*
 * Singleton controller for an honour board with three rankings: power, partner and wealth. Each
 * ranking gets its cells and a remaining time from a Set…CellData call. Update recomputes every
 * remaining time each frame from Time.realtimeSinceStartup and asks the open board to redraw its
 * timers. Show asks the server for the lists only on a closed-to-open change, requests the prefab
 * once and tells the board to show its scene. Clear resets the start times, the award flags and
 * the viewed player's guid.
 */
using UnityEngine;

namespace StepData
{
    public class HonourManager : UIBase
    {
        /// <summary>
        /// Number of cells on one page.
        /// </summary>
        public const byte m_CurPageMaxCellNum = 5;
        static private HonourManager      m_Manager = null;
        public HonourBroad                m_HonourBroad;
        public PowerCellData[]            m_PowerCellData;
        public PartnerCellData[]          m_PartnerCellData;
        public WealthCellData[]           m_WealthCellData;

        /// <summary>
        /// The remaining time as received; each frame's remaining time is computed from it.
        /// </summary>
        public float                      m_PowerBeginRemainTime;
        public float                      m_PartnerBeginRemainTime;
        public float                      m_WealthBeginRemainTime;

        public float                      m_PowerRemainTime;
        public float                      m_PartnerRemainTime;
        public float                      m_WealthRemainTime;

        public bool                       m_PowerAwardFinished;
        public bool                       m_PartnerAwardFinished;
        public bool                       m_WealthAwardFinished;

        /// <summary>
        /// -1 means the countdown has not been anchored to a real-time start yet.
        /// </summary>
        public float                      m_PowerStartTime        = -1;
        public float                      m_PartnerStartTime      = -1;
        public float                      m_WealthStartTime       = -1;

        public long                       m_OtherPlayerGuid;                      // 要查看的玩家的信息
        public string                     m_OtherPlayerName       = string.Empty;

        public byte                       m_CurPageNum;                           // 显示的当前页数
        public UILabel                    m_PageTipLabel;                         // 当前翻页显示上面的label对象
        

        public HonourManager()
        {

        }

        static public new HonourManager Get()
        {
            if (m_Manager == null)
            {
                m_Manager = new HonourManager();
                m_Manager.Init();
            }
            return m_Manager;
        }

        public override void Init()
        {
            m_Name      = "HonourManager";
            m_SrcName   = "HonourBroad";
        }

        public override void Show(bool isShow)
        {
            // The board that opens asks the server for the leaderboards.
            if (isShow && !m_isOpen)
            {
                new SendHonourListMsg().Send();
            }
            // The open flag is updated only after the check above, so a repeat Show(true) on an
            // open board sends nothing.
            m_isOpen = isShow;

            if (!m_is_SendLoad)
            {
                m_is_SendLoad = true;
                EUI.Get().Load(m_SrcName);
            }

            if (m_HonourBroad != null)
            {                
                m_HonourBroad.gameObject.SetActiveRecursively(isShow);
                if (isShow)
                {
                    m_HonourBroad.ShowScene();     // 显示界面
                }
            }
        }

        public void UpdateShowScene()
        {
            // Does nothing unless the board exists and is active; otherwise Show(true) re-runs
            // ShowScene without a new server request.
            if (m_HonourBroad == null || !m_HonourBroad.gameObject.active)
            {
                return;
            }
            Show(true);            
        }

        public override void Update()
        {
            UpdateHonourBroadTime();
            UpdateRemainTime();
        }

        private void UpdateRemainTime()
        {
            UpdatePowerTime();
            UpdatePartnerTime();
            UpdateWealthTime();
        }

        /// <summary>
        /// The start is anchored on the first Update after the time is set. Example: 60 seconds
        /// set, first Update at real time 100, so at 130 the remaining time is 60 - 30 = 30. Once
        /// it is 0 or less, the start returns to -1 and the remaining time keeps its last, possibly
        /// negative, value.
        /// </summary>
        private void UpdatePowerTime()
        {
            if (m_PowerRemainTime > 0)
            {
                if (m_PowerStartTime == -1)
                {
                    m_PowerStartTime = Time.realtimeSinceStartup;
                }
                m_PowerRemainTime = m_PowerBeginRemainTime - (Time.realtimeSinceStartup - m_PowerStartTime);
            }
            else
            {
                m_PowerStartTime = -1;
            }
        }

        /// <summary>
        /// Same anchoring and countdown as the power ranking, applied to the partner fields.
        /// </summary>
        private void UpdatePartnerTime()
        {
            if (m_PartnerRemainTime > 0)
            {
                if (m_PartnerStartTime == -1)
                {
                    m_PartnerStartTime = Time.realtimeSinceStartup;
                }

                m_PartnerRemainTime = m_PartnerBeginRemainTime - (Time.realtimeSinceStartup - m_PartnerStartTime);
            }
            else
            {
                m_PartnerStartTime = -1;
            }
        }

        /// <summary>
        /// Same anchoring and countdown as the power ranking, applied to the wealth fields.
        /// </summary>
        private void UpdateWealthTime()
        {
            if (m_WealthRemainTime > 0)
            {
                if (m_WealthStartTime == -1)
                {
                    m_WealthStartTime = Time.realtimeSinceStartup;
                }
                m_WealthRemainTime = m_WealthBeginRemainTime - (Time.realtimeSinceStartup - m_WealthStartTime);
            }
            else
            {
                m_WealthStartTime = -1;
            }
        }

        /// <summary>
        /// 每帧更新 重置界面的时间
        /// </summary>
        private void UpdateHonourBroadTime()
        {
            if (m_HonourBroad != null && m_HonourBroad.gameObject.active)
            {                  
                m_HonourBroad.UpdateTime();
            }
        }

        public void SetPowerCellData(PowerCellData[] CellData, float time)
        {
            m_PowerCellData = CellData;
            m_PowerRemainTime = time;
            m_PowerBeginRemainTime = time;
            // Resetting the start to -1 makes the next Update anchor the new countdown at that
            // frame.
            m_PowerStartTime = -1;
            m_PowerAwardFinished = false;
        }

        public void SetPartnerCellData(PartnerCellData[] CellData, float time)
        {
            m_PartnerCellData = CellData;
            m_PartnerRemainTime = time;
            m_PartnerBeginRemainTime = time;
            m_PartnerStartTime = -1;
            m_PartnerAwardFinished = false;
        }

        public void SetWealthCellData(WealthCellData[] CellData, float time)
        {
            m_WealthCellData = CellData;
            m_WealthRemainTime = time;
            m_WealthBeginRemainTime = time;
            m_WealthStartTime = -1;
            m_WealthAwardFinished = false;
        }


        /// <summary>
        /// Remaining times and cell data are left as they are; only the Set…CellData methods
        /// replace them. The board's scene type goes back to 0.
        /// </summary>
        public override void Clear()
        {
            base.Clear();
            m_PowerStartTime        =   -1  ;
            m_PartnerStartTime      =   -1  ;
            m_WealthStartTime       =   -1  ;
            m_PowerAwardFinished    =   false;
            m_PartnerAwardFinished  =   false;
            m_WealthAwardFinished   =   false;
            m_OtherPlayerGuid       =   0 ;

            if (m_HonourBroad != null)
            {
                m_HonourBroad.m_SceneType = 0;
            }
        }
    }
}
