/*
 * Dispatches clicks on NPC dialog widgets by GameObject name to NPCDialogManager and the shared
 * NPCDialogBroad.s_BaseDialog. Close and bye both call Show() with no argument, skip and reward go
 * to the manager, and unmatched names do nothing.
 */
using System.Collections.Generic;
using UnityEngine;

public class NPCDialogBut : DragWinProc
{
	private static Dictionary<string, int> cz =
		new Dictionary<string, int>() {
		};
	
	void OnClick()
	{
        switch(gameObject.name)
        {
        case "Button(close)":
            NPCDialogManager.Get().Show();
            break;
        case "ButtomLabel":
            // In normal dialog mode the bottom label moves to the next step; in any other mode it
            // claims the reward, the same as Button(reward).
            if (NPCDialogManager.Get().m_npcDialogBroadType == NPCDialogManager.EM_NPCDIALOG_TYPE.NPC_DIALOG_NORMAL)
            {
                NPCDialogBroad.s_BaseDialog.EventNext();
            }
            else
            {
                NPCDialogManager.Get().LingQu();
            }
            break;
        case "Button(byebye)":
            NPCDialogManager.Get().Show();
            break;
        
        // Each option label fires its matching event first and then hides the dialog with
        // Show(false).
        case "Label(0)":
            NPCDialogBroad.s_BaseDialog.Event1();
            NPCDialogManager.Get().Show(false);
            break;
        case "Label(1)":
            NPCDialogBroad.s_BaseDialog.Event2();
            NPCDialogManager.Get().Show(false);
            break;
        case "Label(2)":
            NPCDialogBroad.s_BaseDialog.Event3();
            NPCDialogManager.Get().Show(false);
            break;
        case "Button(skip)":
            NPCDialogManager.Get().Skip();
            break;
        case "Button(reward)":
            NPCDialogManager.Get().LingQu();
            break;
        default:
            break;
        }
	}	
}
