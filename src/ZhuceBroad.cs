/*
 * Runs a sign-up form with four inputs (account name, password, repeated password, mail), each
 * paired with a label that shows its warning. Update reruns a check on the field being edited
 * while a warning shows, and lifts the panel while any of the first three inputs has focus.
 * OnFinishInput checks a field when input in it ends. Enter runs every check and, only if all
 * pass, connects to the billing server and sends a register message. Warning texts loaded in Awake
 * are compared with label text to tell which warning is showing.
 */
using UnityEngine;

public class ZhuceBroad : MonoBehaviour 
{
	public UILPFInput[]		inputs;
	public UISlicedSprite	background;
	public UILabel[]	labels;

	public GameObject	obj;
	public string		str1111;

	/// <summary>
	/// Toggled by Jieshou and reset to true by OnEnable and CloseZhuCe. While it is false the
	/// button's collider is off.
	/// </summary>
	bool				m_bJieshou = true;

	string				m_PwdDiffWarn = string.Empty;
	string				m_NameWarn = string.Empty;
	string				m_NameCNWarn = string.Empty;
	string				m_PwdLengthWarn = string.Empty;
	
	/// <summary>
	/// Keeps x and z from Start. Update switches only y, between 0 and 132.
	/// </summary>
	private Vector3		m_Postion;	// 根据输入框状态的变化改变位置
	
	void Awake()
	{
		m_PwdDiffWarn = GameUI.Get().GetDicText(14009);
		m_NameWarn = GameUI.Get().GetDicText(14010);
		m_NameCNWarn = GameUI.Get().GetDicText(14011);
		m_PwdLengthWarn = GameUI.Get().GetDicText(14012);
	}

	void Start () 
	{
		GameUI.Get().SetPublicBg(transform.FindChild("BgPanel/PublicBgPanel"));
		ZhuceManager.Get().m_zcBroad = this;
		SetFont();

		m_Postion = transform.localPosition;

		//#大
		Transform tqueding = transform.FindChild("Image Button/Sprite (queding)");
		tqueding.localScale = Vector3.zero;
		MainManager.Get().CretaLabel("queding", 0, 0, transform.FindChild("Image Button").gameObject, 50091, 24); //确定
	}

	void OnEnable()
	{
		m_bJieshou = true;
		background.gameObject.active = true;	
		Changebutton(true);
	}

	void Update()
	{
		// The branches are exclusive, so at most one check runs per frame. Password length goes
		// first, then the repeat mismatch, and name characters only when neither password warning
		// applies.
		if (labels[1].text.Equals(m_PwdLengthWarn) && inputs[1].selected)
		{
			CheckPW(inputs[1].text, labels[1]);
		}
		else if (labels[2].text.Equals(m_PwdDiffWarn) && inputs[1].selected)
		{
			CheckPWAndRePW(inputs[1].text, inputs[2].text, labels[2]);
		}
		else if (labels[2].text.Equals(m_PwdDiffWarn) && inputs[2].selected)
		{
			CheckPWAndRePW(inputs[1].text, inputs[2].text, labels[2]);
		}
		else if (inputs[0].selected)
		{
			CheckCNInput(inputs[0].text, labels[0]);
		}

		if (inputs[0].selected || inputs[1].selected || inputs[2].selected)
		{
			// The panel rises to y=132 while any of the first three inputs is focused and drops
			// back to 0 otherwise. The y checks stop the position from being reassigned every
			// frame.
			if (transform.localPosition.y == 0)
			{
				m_Postion.y = 132;
				transform.localPosition = m_Postion;
			}
		}
		else
		{
			if (transform.localPosition.y != 0)
			{
				m_Postion.y = 0;
				transform.localPosition = m_Postion;
			}
		}
	}
	
	#region  设置
	//根据选择，设置字体
	void SetFont()
	{
		gameObject.BroadcastMessage("SetLabel",GameUI.Get().m_MyFont, SendMessageOptions.DontRequireReceiver);
		//#大
		gameObject.BroadcastMessage("SetLabelSize", 22, SendMessageOptions.DontRequireReceiver);
	}
	#endregion

	#region GUI输入控制
	void Jieshou()
	{
		m_bJieshou = !m_bJieshou;
		background.gameObject.active = m_bJieshou;
		Changebutton(m_bJieshou);
	}

	void Enter()
	{
        // Each check runs as its own statement, so every label is refreshed even when an earlier
        // field fails.
        bool m_iName = CheckUserName(inputs[0].text, labels[0]);
        bool m_iPassWord = CheckPW(inputs[1].text, labels[1]);
        bool m_iRePassWord = CheckPWAndRePW(inputs[1].text, inputs[2].text, labels[2]);
        bool m_iMail = CheakMail(inputs[3].text, labels[3]);

        if (m_iName && m_iPassWord && m_iRePassWord && m_iMail)
		{
            //连接用户服
			Net.Get().ConnectServer(LoginData.billingip, LoginData.billingport, CONNECT_TYPE.BILLING);
            SeReNM_REGISTER msg = new SeReNM_REGISTER();
			ZhuceManager.Get().m_zcData.account = inputs[0].text;
			msg.account = LoginManager.Get().GetAccount(inputs[0].text);
            Debug.Log("SeReNM_REGISTER msg "+msg.account);
			msg.pwd = ZhuceManager.Get().m_zcData.password =inputs[1].text;
			msg.mail = ZhuceManager.Get().m_zcData.mail =inputs[3].text;
			msg.Send();
		}
	}

	void Changebutton(bool can)
	{
		obj.collider.enabled = can;
		if (can)
		{
            // Enabled gives a full white tint; disabled gives about half grey at half alpha. Each
            // fade takes 0.2 seconds.
            TweenColor.Begin(obj, 0.2f, new Color(255 / 255f, 255 / 255f, 255 / 255f, 255 / 255f));
		}
		else
		{
            TweenColor.Begin(obj, 0.2f, new Color(128 / 255f, 128 / 255f, 128 / 255f, 128 / 255f));
		}
	}
	#endregion
	
	#region 检查用户的输入信息是否合法

	bool CheckUserName(string username, UILabel CallBackLabel)
	{
		// The length warning is appended only if the label does not already contain it, so it can
		// sit next to another warning.
		if(username.Length > ZhuceManager.Get().m_NameLengthMax || username.Length < ZhuceManager.Get().m_NameLengthMin)
		{
            if (CallBackLabel != null && !CallBackLabel.text.Trim().Contains(m_NameWarn.Trim()))
			{
                CallBackLabel.text += m_NameWarn;
			}
			return false;
		}
		else
		{
			// If the label holds the character warning, the character check reruns instead of
			// clearing it, so fixing the length does not hide a bad character. CheckCNInput does
			// the reverse for the length warning.
			if(CallBackLabel.text.Trim().Equals(m_NameCNWarn.Trim()))
			{
				return CheckCNInput(inputs[0].text,labels[0]);
			}
			else
			{
				CallBackLabel.text = string.Empty;
			}
		}
		return true;
	}

	bool CheckCNInput(string username, UILabel CallBackLabel)
	{
        // Only ASCII digits 48-57 and letters 65-90 and 97-122 pass. For example, "ab_1" fails at
        // '_' (95), while an empty name passes this check.
        for (int i = 0; i < username.Length; i++) 
		{
            int temp = username[i]; 
			if(temp < 48 || temp > 57)
			{
				if(temp < 65 || temp > 90)
				{
					if(temp < 97 || temp > 122)
					{
						if (CallBackLabel != null)
						{
							CallBackLabel.text = m_NameCNWarn;
						}
						return false;
					}
				}
			}
		}
		if(CallBackLabel.text.Trim().Equals(m_NameWarn.Trim()))
		{
			CheckUserName(inputs[0].text, labels[0]);
		}
		else
		{
			CallBackLabel.text = string.Empty;
		}
		return true;
	}

	bool CheckPW(string pw, UILabel CallBackLabel)
	{
		if(pw.Length < ZhuceManager.Get().m_PasswardLengthMin || pw.Length > ZhuceManager.Get().m_PasswardLengthMax)
		{
            if (CallBackLabel != null)
			{
				CallBackLabel.text = m_PwdLengthWarn;
			}
			return false;
		}
		else
			CallBackLabel.text = string.Empty;

		return true;
	}

	bool CheckPWAndRePW(string pw, string repw, UILabel CallBackLabel)
	{
		if(!pw.Equals(repw))
		{
            if (CallBackLabel != null)
			{
				CallBackLabel.text = m_PwdDiffWarn;
			}
			return false;
		}
		else
			CallBackLabel.text = string.Empty;
		
		return true;
	}

	bool CheakMail(string mail, UILabel CallBackLabel)
	{
        //验证邮箱，测试放入默认邮箱
        // Only an empty address takes the test address; an entered one is kept and checked.
        if (string.IsNullOrEmpty(mail))
        {
            inputs[3].text = "tester@mail.example";
            mail = "tester@mail.example";
        }
	
		if(!mail.Contains("@") || mail[0] == '@' || mail[mail.Length - 1] == '@' || !mail.Contains("."))
		{
			CallBackLabel.text = GameUI.Get().GetDicText(14013);
			return false;
		}
		else
			CallBackLabel.text = string.Empty;
		
		return true;
	}
	#endregion 
	
	void OnFinishInput(UILPFInput CallBackGM)
	{
		if(CallBackGM == inputs[0])
		{
			CheckUserName(inputs[0].text, labels[0]);
		}
        else if (CallBackGM == inputs[1])
		{
			CheckPW(inputs[1].text, labels[1]);
		}
        else if (CallBackGM == inputs[2])
		{
			CheckPWAndRePW(inputs[1].text, inputs[2].text, labels[2]);
		}
        else if (CallBackGM == inputs[3])
		{
			CheakMail(inputs[3].text, labels[3]);
		}
	}

    public void CloseZhuCe()
    {
        m_bJieshou = true;

        foreach (var tmp in labels)
        {
            tmp.text = string.Empty;
        }

        // Hides this form and shows the login view of the login form.
        ZhuceManager.Get().Show(false);
        LoginManager.Get().Show(true);
        LoginManager.Get().loginBroad.ShowDenglu();
    }
}
