/*
 * Decodes the end-of-map award message and passes its contents to the reward manager. Execute
 * first parses the payload into the fields below. It then ends auto-play and idles the local
 * player. Next it copies the grade, money, experience, both award lists, the monster id and the
 * retry data into RewardManager. Last, it marks the manager as waiting and blocks other input. The
 * read order fixes the wire layout: monster id, grade, money, exp, current retry count, retry
 * cost, then five fixed and four random award records.
 */
using UnityEngine;
using System.Collections;

public class RecvNM_MAPGRADEAWARD : NetMsg
{
		private byte awardGrade= 0;
		private byte gdcount = 0;
		private byte tjcount = 0;
		private long m_MonsterId = 0;
		private int money = 0;
		private int exp = 0;
		private int m_CurCount = 0;		//已经重复的次数
		/// <summary>
		/// UnFomatMsg never assigns this, so SetRestartData always receives the initial 5.
		/// </summary>
		private int m_SumCount = 5;		// 总共重复的次数
		private int m_CostMoney = 0;			// 重刷需要的钱

		//隨機獎勵列表
		private ArrayList suijijiangl=new ArrayList();
		//固定獎勵列表
		private ArrayList gudingjiangli=new ArrayList();

		public RecvNM_MAPGRADEAWARD ()
		{
				m_ID = 794;
				m_MsgLen = 0;
				m_Secret = 123;
		}
	
		public override NetMsg Clone ()
		{
				return new RecvNM_MAPGRADEAWARD ();
		}
	
		public override void Execute (byte[] Data, int Index, int Cnt)
		{
				UnFomatMsg (Data, Index, Cnt);
				GuajiManager.Get().ExitGuaji();
				if(GameMain.m_sGameMain.m_Me != null)
				{
					GameMain.m_sGameMain.m_Me.StopToIdle();
				}

				RewardManager.Get ().m_ZhongHeChengJi = awardGrade;
				RewardManager.Get().money = money;
				RewardManager.Get().exp = exp;
				// The lists are passed by reference, so the manager holds the same ArrayList
				// instances this message filled.
				RewardManager.Get().gudingjiangli = gudingjiangli;
				RewardManager.Get().suijijiangl = suijijiangl;
				RewardManager.Get().SetMonster(m_MonsterId);
				RewardManager.Get().SetRestartData(m_CurCount, m_SumCount, m_CostMoney);
				RewardManager.Get ().m_IsWait = true;
				RewardManager.Get().ShieldOtherOp(true);//屏蔽操作
		}
	
		public override void UnFomatMsg (byte[] Data, int Index, int Cnt)
		{
				NetMsg.BeginUnFormat (Data, Index, Cnt);
				UnFormatHead ();

				this.m_MonsterId = NetMsg.UnFormatInt64 ();
				this.awardGrade = NetMsg.UnFormatByte ();
				money = NetMsg.UnFormatInt ();
				exp = NetMsg.UnFormatInt ();
				m_CurCount = NetMsg.UnFormatByte ();
				m_CostMoney = NetMsg.UnFormatInt ();

				//5个固定奖励
				for (int i = 0; i<5; i++) {
						GuDingJiangLi gudingjiang = new GuDingJiangLi ();
						gudingjiang.partnerId = NetMsg.UnFormatInt ();
						gudingjiang.oldLevel = NetMsg.UnFormatInt ();
						gudingjiang.newLevel = NetMsg.UnFormatInt ();
						gudingjiangli.Add (gudingjiang);
				}
				//4个随机奖励
				for (int i = 0; i<4; i++) {
						jiangli jl = new jiangli ();
						jl.type = NetMsg.UnFormatByte ();
						jl.id = NetMsg.UnFormatInt ();
						jl.count = NetMsg.UnFormatInt ();
						suijijiangl.Add (jl);

				}
		
				NetMsg.EndUnFormat ();
		}
}
