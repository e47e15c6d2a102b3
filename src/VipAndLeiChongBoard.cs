/*
 * Registers this VIP and cumulative-recharge board with its manager and GameUI when it wakes.
 */
using UnityEngine;

public class VipAndLeiChongBoard : MonoBehaviour
{
public Transform closeButton;
public Transform common;
public Transform vipTab;
public Transform lcTab;

void Awake()
{
VipAndLeiChongBoardManager.Get().m_Board = this;
GameUI.Get().m_GameList.Add(VipAndLeiChongBoardManager.Get());
}
}
