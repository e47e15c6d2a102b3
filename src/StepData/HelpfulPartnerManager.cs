/*
 * Singleton that gates entry to a map on choosing a helper partner. A caller passes its start
 * callback and map type to SendApplyHelpfulList, which sends the list request. DealHelpfulSpcList
 * then either finishes at once when the list is empty or shows the board. ChooseHelpfulPartner
 * stores a pick in m_Data. StartButton either asks for confirmation when nothing is picked or
 * sends the pick to the server. ChooseOver hides the board and runs the stored callback once.
 * WaitForHelpfulPartner and HasHelpfulPartner test the current map and m_curPartnerId.
 */
using UnityEngine;

namespace StepData
{
    public class HelpfulPartnerManager : UIBase
    {
        public HelpfulPartnerBoard m_Board;
        public HelpfulPartnerData m_Data;
        static private HelpfulPartnerManager m_Manager=null;

        #region 需要等候帮手才可以进行下一步操作的方法

        /// <summary>
        /// Set by SendApplyHelpfulList and nulled by ChooseOver after it runs, so each request's
        /// callback runs at most once.
        /// </summary>
        public OnPressStartButton StartButtonFunc;

        #endregion

        public HelpfulPartnerManager():base(){}

        static public new HelpfulPartnerManager Get() 
        {
            if (m_Manager == null)
            {
                m_Manager = new HelpfulPartnerManager();
                m_Manager.Init();
               
            }
            return m_Manager;
        }
        public override void Init()
        {
            m_Name      = "HelpfulPartnerManager";
            m_SrcName   = "HelpfulPartnerBoard";

            m_Data = new HelpfulPartnerData();
        }

        public override void Show(bool isShow)
        {
            // Hiding a board that is already hidden returns early, so ClearHelpfulSpcInfo does not
            // run again; a show always goes on.
            if (!isShow && (isShow == m_isOpen))
            {
                return;
            }

            m_isOpen = isShow;

            // Unlike a hide, only a show can trigger the one-time prefab load.
            if (isShow && !m_is_SendLoad)
            {
                m_is_SendLoad = true;
                EUI.Get().Load(m_SrcName);
            }

            if (m_Board != null)
            {
                m_Board.gameObject.SetActiveRecursively(isShow);
                if (isShow)
                {
                    // The previous pick is cleared on every show, so a new list starts with
                    // nothing chosen.
                    m_Data.ClearChooseInfo();
                    m_Board.ShowHelpfulPartnerList();

                  
                }
                else
                {
                    m_Data.ClearHelpfulSpcInfo();
                }
            }
        }

       

        #region 提供给外界请求帮手列表的方法，才可以做下一步操作的方法

        public void SendApplyHelpfulList(OnPressStartButton StartButtonFunc1, BP_MAP_TYPE copyType)
        {
            // The map type is kept so ChooseHelpfulPartnerToServer can send it with the pick.
            m_Data.m_curChooseType = copyType;
            StartButtonFunc = StartButtonFunc1;

            SendApplyHelpfulPartnerListMsg msg = new SendApplyHelpfulPartnerListMsg();
            msg.Send();
        }
		
		/// <summary>
        /// 点击封灵师傅时候调用这个方法，进行确定选择
        /// </summary>
        /// <param name="SpcGuid"></param>
        /// <param name="PartnerId"></param>
        /// <param name="clickPartner"></param>
		public void ChooseHelpfulPartner( long SpcGuid,int PartnerId, Transform clickPartner )
        {
            // A guid of 0 is what StartButton treats as "nothing chosen".
            m_Data.m_chooseSpcGuid = SpcGuid;
            m_Data.m_choosePartnerId = PartnerId;

            if(m_Board != null)
            {
                m_Board.MoveClickSprite(clickPartner);
            }
        }
		

        public void DealHelpfulSpcList()
        {
            // With no helpers on offer, the board is skipped and ChooseOver runs the caller's
            // callback straight away.
            if (m_Data.m_helpfulspclist.Count == 0)
            {
                ChooseOver();
            }
            else
            {
                Show(true);
            }
        }

         #endregion

        public void StartButton()
        {
            if(m_Data.m_helpfulspclist.Count!=0)
            {
                // This check applies only when helpers exist. A zero guid opens a two-button
                // popup: the first button has no handler, and the second goes to ChooseOver, which
                // goes on without sending a pick. An empty list falls through to the send.
                if (m_Data.m_chooseSpcGuid == 0)
                {
                    Deploy info = new Deploy();

                    info.m_needXBtn = true;
                    info.m_bIsFoibidOtherOperate = true;
                    info.m_bIsShowNotNotice = false;
                    info.m_sCenterNotice = GameUI.Get().GetDicText(10667);//你现在并没有选择任何封灵师傅，确定不选择吗？
                    info.m_eButtonDir = EMPOPBOXBUTTONDIR.DIR_HORIZONTAL;
                    info.m_sButText1 = GameUI.Get().GetDicText(25016);// "暂时不选择";

                    info.m_sButText2 = GameUI.Get().GetDicText(25017);// "现在选择";
                    info.m_Function1 = null;
                    info.m_Function2 = ChooseOver;
                    Popbox2Manager.Get().Show(info, true);

                    //封灵师傅现在为空
                    return;
                }
            }
            ChooseHelpfulPartnerToServer();
        }

        private void ChooseHelpfulPartnerToServer()
        {
            // Sends the chosen guid, the partner id and the stored map type as an int.
            SendChooseHelpfulPartnerMsg msg = new SendChooseHelpfulPartnerMsg();
            msg.iMasterGuid = m_Data.m_chooseSpcGuid;
            msg.iPartnerId = m_Data.m_choosePartnerId;
            msg.iCopyType = (int)m_Data.m_curChooseType;
            msg.Send();
        }
        

        /// <summary>
        /// The bool parameter only lets the popup's delegate type accept this method; it is not
        /// read.
        /// </summary>
        public void ChooseOver(bool b=false)
        {
            Show(false);
            if(StartButtonFunc!=null)
            {
                StartButtonFunc();
                StartButtonFunc = null;
            }
            
        }

        public bool WaitForHelpfulPartner() 
        {
            // Returns true only on the listed map types or scene 9206, and only while
            // m_curPartnerId is -1.
            if(GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_HELL ||
                GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_DANHOUSE ||
                GameMain.m_sGameMain.m_CurSceneID == 9206)//如果是封灵地狱场景
            {
                if(Get().m_Data.m_curPartnerId == -1)
                {
                    return true;
                }
            }
            return false;
        }

        public bool HasHelpfulPartner() 
        {
            //如果是封灵地狱场景,但是伙伴没有选择
            if(GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_HELL ||
                GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_DANHOUSE || 
                GameMain.m_sGameMain.m_CurSceneID == 9206)//如果是封灵地狱场景
            {
               // Only a positive partner id counts, so 0 and -1 both give false.
               if (m_Data.m_curPartnerId>0)
                {
                    return true;
                }
            }

              return false;
        }
    }
}
