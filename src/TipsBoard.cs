/*
 * Registers this tips board with TipsBoardManager and GameUI when it wakes.
 */
using UnityEngine;

public class TipsBoard : MonoBehaviour
{
public Transform tips;

void Awake()
{
TipsBoardManager.Get().m_Board = this;
GameUI.Get().m_GameList.Add(TipsBoardManager.Get());
}
}
