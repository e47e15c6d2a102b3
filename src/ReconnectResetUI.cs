/*
 * A lazily created singleton whose Reset clears state held by other managers, one step after
 * another: the friend list and board, the announcement shown flag, the player's buffs, the FaBao
 * list, attack-power tracking, the online award counter, HellHonour data, tips and helper-partner
 * info.
 */
using UnityEngine;
using System.Collections;
using StepData;

public class ReconnectResetUI {
	
	private static ReconnectResetUI m_instance = null;
	
	public static ReconnectResetUI Get() {
		if (m_instance == null) {
			m_instance = new ReconnectResetUI();
		}
		return m_instance;
	}
	
	public void Reset() {
		ResetFriendBoard();		
		ResetAnnounceBoard();
		ResetBuffList();
		ResetFabaoList();
		ResetAttackPowerChange();
		ResetOnlineAwardData();
        ResetHellHonourData();
        ResetTipsBoardData();
        ResetHelpfulPartnerData();
	}
	
	void ResetFriendBoard() {
		if (FriendManager.Get().frdBroad != null) {
			// Deactivating recursively and then reactivating only the root leaves the board object
			// active with its children off before InitClose runs.
			FriendManager.Get().frdBroad.gameObject.SetActiveRecursively(false);
			FriendManager.Get().frdData.Clear();
			FriendManager.Get().frdBroad.gameObject.active = true;
			FriendManager.Get().frdBroad.InitClose();
		}
	}
	
	void ResetAnnounceBoard() {
		AnouncementBoardManager.Get().everShow = false;
	}
	
	void ResetBuffList() {
		GameMain.m_sGameMain.m_Me.m_BuffDataList.Clear();
	}
	
	void ResetFabaoList() {
		// A new list replaces the old one, so any other holder of the old ArrayList keeps its
		// entries.
		FaBaoManager.Get().m_FaBaoList = new ArrayList();
	}
	
	void ResetAttackPowerChange() {
		AttackPowerChangeManager.Get().m_Data.beginCalculate = false;
		AttackPowerChangeManager.Get().m_Data.m_prof0List.Clear();
        AttackPowerChangeManager.Get().m_Data.ResetData();
		
	}
	
	void ResetOnlineAwardData() {
		OnlineAwardStateMsg.m_Count = 0;
	}
	
	void ResetHellHonourData() {
		HellHonourManager.Get().ResetData();
	}

    void ResetTipsBoardData()
    {
        TipsBoardManager.Get().DeleteTip();
    }

    void ResetHelpfulPartnerData()
    {
        HelpfulPartnerManager.Get().m_Data.ClearHelpfulSpcInfo();
    }
}
