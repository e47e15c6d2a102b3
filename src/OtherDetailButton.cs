using UnityEngine;

/// <summary>
/// Handles the buttons on another player's detail board: each reads the shown player's name or guid
/// from OtherDetailManager to chat, send a friend request, view info or challenge. The detail board
/// is hidden after any click, including names that match no button.
/// </summary>
public class OtherDetailButton : MonoBehaviour {
	
	void OnClick(){
		if(this.name == "Chat Button"){
			ChatManager.Get().Show(true);
			ChatManager.Get().PrivateChat(OtherDetailManager.Get().m_detailBroad.m_detailData.othername);
		}
		else if(this.name == "Friend Button"){
			FriendManager.Get().OpenAddfrdUI(OtherDetailManager.Get().m_detailBroad.m_detailData.othername,0);
		}else if(this.name == "View Button"){
            // The second ViewInfo argument is 1 when the AthleticsHonourManager board exists and
            // is active, and 0 otherwise.
            if (AthleticsHonourManager.Get().m_Broad != null && AthleticsHonourManager.Get().m_Broad.gameObject.active)
            {
                MusterManager.Get().ViewInfo(OtherDetailManager.Get().m_detailBroad.m_detailData.otherguid, 1);
            }
            else
            {
                MusterManager.Get().ViewInfo(OtherDetailManager.Get().m_detailBroad.m_detailData.otherguid, 0);
            }
		}else if(this.name == "Tiaozhan Button"){
			ChallengeBoard.ApplyChallenge(1,0,OtherDetailManager.Get().m_detailBroad.m_detailData.othername);
		}
		OtherDetailManager.Get().Show(false);
	}
}
