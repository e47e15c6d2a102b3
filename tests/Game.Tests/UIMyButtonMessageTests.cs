/*
 * Checks that UIMyButtonMessage passes a click or press on to its target by calling the method
 * named in functionName with iPara. Each test sends "OnClick" or "OnPress" to the button's own
 * GameObject as a Unity message. A Receiver then records every int it is handed, so the asserts
 * can see how many calls reached which object.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class UIMyButtonMessageTests
{
    /// <summary>
    /// OnOpen is private, so only a message sent by name can reach it.
    /// </summary>
    public class Receiver : MonoBehaviour
    {
        public List<int> m_Got = new List<int>();

        void OnOpen(int para)
        {
            m_Got.Add(para);
        }
    }

    /// <summary>
    /// The button sits on its own GameObject, so any call that reaches the Receiver had to go
    /// through target.
    /// </summary>
    static UIMyButtonMessage MakeButton(GameObject target, int para)
    {
        UIMyButtonMessage button = new GameObject("Button").AddComponent<UIMyButtonMessage>();
        button.target = target;
        button.functionName = "OnOpen";
        button.iPara = para;
        return button;
    }

    [Fact]
    public void ClickSendsTheFunctionWithTheButtonsParameterToTheTarget()
    {
        Receiver receiver = new GameObject("Board").AddComponent<Receiver>();
        UIMyButtonMessage button = MakeButton(receiver.gameObject, 7);

        // DontRequireReceiver stops Unity from reporting an error if nothing on the button handles
        // the message.
        button.gameObject.SendMessage("OnClick", null, SendMessageOptions.DontRequireReceiver);

        Assert.Equal(new[] { 7 }, receiver.m_Got);
    }

    [Fact]
    public void DisabledOrHiddenButtonSendsNothing()
    {
        Receiver receiver = new GameObject("Board").AddComponent<Receiver>();
        UIMyButtonMessage button = MakeButton(receiver.gameObject, 1);

        // Covers two cases in turn: first a disabled component, then a re-enabled component on an
        // inactive GameObject. Neither case may forward anything.
        button.enabled = false;
        button.gameObject.SendMessage("OnClick", null, SendMessageOptions.DontRequireReceiver);
        button.enabled = true;
        button.gameObject.SetActive(false);
        button.gameObject.SendMessage("OnClick", null, SendMessageOptions.DontRequireReceiver);

        Assert.Empty(receiver.m_Got);
    }

    [Fact]
    public void IncludeChildrenReachesTheTargetAndItsActiveChildren()
    {
        Receiver parent = new GameObject("Board").AddComponent<Receiver>();
        Receiver child = new GameObject("Cell").AddComponent<Receiver>();
        child.transform.parent = parent.transform;
        UIMyButtonMessage button = MakeButton(parent.gameObject, 3);
        button.includeChildren = true;
        // With the trigger set to OnPress, the test sends "OnPress" with true rather than
        // "OnClick".
        button.trigger = UIMyButtonMessage.Trigger.OnPress;

        button.gameObject.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);

        Assert.Equal(new[] { 3 }, parent.m_Got);
        // With includeChildren set, the child receives the same parameter as the target.
        Assert.Equal(new[] { 3 }, child.m_Got);
    }
}
