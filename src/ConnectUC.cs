/*
 * Starts the UC SDK session. Login makes sure a persistent object named "MyMsgObj" exists, then
 * initialises the SDK. Of the string-taking private handlers, only UCSdkInitFinish does real work:
 * it starts the SDK login. This means login always follows a finished initialisation; the other
 * handlers only log their parameter.
 */
using UnityEngine;

public class ConnectUC : MonoBehaviour
{
    public static void Login()
    {
        GameObject GObject = GameObject.Find("MyMsgObj");
        // The object is created and given this component only if none named "MyMsgObj" exists. An
        // existing object is reused as it is, with no component added.
        if (GObject == null)
        {
            GObject = new GameObject("MyMsgObj");
            GObject.AddComponent<ConnectUC>();
            DontDestroyOnLoad(GObject);
        }

        UCGameBonjour.UCGameInitSDK(UCGameBonjour.m_gameUserName, UCGameBonjour.m_cpServiceContact);
	}

    /// <summary>
    /// Login is requested only after initialisation reports that it has finished, chaining the two
    /// steps.
    /// </summary>
    private void UCSdkInitFinish(string param) 
    { 
        Debug.Log("UCSdkInitFinish  is run ============ ");
        Debug.Log("param  " + param);
        UCGameBonjour.UCGameLogin();
    }
	private void UCLoginFinish (string param) 
    { 
        Debug.Log("UCLoginFinish  is run ============ ");
        Debug.Log("param  " + param);
    }

	private void UCUnloginExit (string param) 
    { 
        Debug.Log("UCUnloginExit  is run ============ ");
        Debug.Log("param  " + param);
    }

	private void UCPayFinish (string param) 
    { 
        Debug.Log("UCPayFinish  is run ============ ");
        Debug.Log("param  " + param);
    }

	private void UCPayExit (string param) 
    { 
        Debug.Log("UCPayExit  is run ============ ");
        Debug.Log("param  " + param);
    }

	private void UCUserCenterExit (string param)
	{ 
        Debug.Log("UCUserCenterExit  is run ============ ");
        Debug.Log("param  " + param);
    }

	private void UCLogout (string param)
	{ 
        Debug.Log("UCLogout  is run ============ ");
        Debug.Log("param  " + param);
    }

	private void UCVerifyGame (string param) 
    { 
        Debug.Log("UCVerifyGame  is run ============ ");
        Debug.Log("param  " + param);
    }
}
