/*
 * Sets up the mail board when it wakes. It registers the board with MailBoxBoardManager and adds
 * that manager to GameUI's list. It hides the delete, confirm, cancel and take buttons' built-in
 * caption sprites by zero scale and places labels made by CretaLabel on the buttons instead. It
 * also resizes the page-button backgrounds.
 */
using UnityEngine;

public class MailBoxBoard : MonoBehaviour
{
	public Transform sender;
	public Transform subject;
	public Transform content;
	public Transform exp;
	public Transform golden;
	public Transform curByTotalPage;
    public Transform prevButton;
    public Transform nextButton;
    public Transform closeButton;
	public Transform takenButton;

	public Transform showableBoard;
    public Transform[] commons;
	
    public Transform listItem;
    public Transform listItemAnchor;

    public Transform confirmPanel;
    public Transform[] detailItems;

    public UILabel m_lblLingQu;

    void Awake()
    {
        MailBoxBoardManager.Get().m_Board = this;
        GameUI.Get().m_GameList.Add(MailBoxBoardManager.Get());
        MainManager.Get().CretaLabel("shanchu", 0, 0, transform.FindChild("ListItem/delete").gameObject, 50112, 24);

        Transform temp = transform.FindChild("Panel/Ok/Sprite (querenshanchu)");
        temp.localScale = Vector3.zero;
        MainManager.Get().CretaLabel("querenshanchu", 0, 0, transform.FindChild("Panel/Ok").gameObject, 50114, 24);

        temp = transform.FindChild("Panel/Cancel/Sprite (quxiao)");
        temp.localScale = Vector3.zero;
        MainManager.Get().CretaLabel("quxiao", 0, 0, transform.FindChild("Panel/Cancel").gameObject, 50113, 24);

        temp = transform.FindChild("Mail/Taken/Sprite (lingqufujian)");
        temp.localScale = Vector3.zero;
        m_lblLingQu = MainManager.Get().CretaLabel("fujian", 0, 0, transform.FindChild("Mail/Taken").gameObject, 50111, 24);
        // Color.gray * 0.5f also halves alpha, giving (0.25, 0.25, 0.25, 0.5), a dim,
        // semi-transparent label.
        m_lblLingQu.color = Color.gray * 0.5f;

        Transform bg = transform.FindChild("Mail/PrevPage/Background");
        bg.localScale = new Vector3(79, 24, 1);
        bg = transform.FindChild("Mail/NextPage/Background");
        bg.localScale = new Vector3(79, 24, 1);
	}
}
