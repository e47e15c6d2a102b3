/*
 * Shows the player's fame and hooks this panel onto the muster board. HangUpMusterBroad returns
 * true once the board exists and one second has passed, and false until then.
 */
using UnityEngine;

public class SkyStateBoard : MonoBehaviour
{
    public UILabel m_fameLabel;

    private ETimer etimer;

    void Start()
    {
        SkyStateManager.Get().m_SkyStateBoard = this;
        GameUI.Get().m_GameList.Add(SkyStateManager.Get());

        SkyStateManager.Get().UpdateCurrentFame();

        etimer = new ETimer();
        etimer.Start();

        new LoadCommond(HangUpMusterBroad);
    }

    private bool HangUpMusterBroad()
    {
        if (MusterManager.Get().mbd != null && etimer.TimePass(1))
        {
            etimer.Stop();
            transform.parent = MusterManager.Get().mbd.transform;
            transform.localPosition = new Vector3(133, -125, 0);
            transform.parent = transform;
            return true;
        }
        return false;
    }
}
