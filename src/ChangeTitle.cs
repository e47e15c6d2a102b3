/*
 * Pairs a long GUID with a UILabel field and has no behaviour of its own.
 */
using UnityEngine;

public class ChangeTitle
{
	public long m_GUID;
	public UILabel m_NameAndTitle;
}
