/*
 * Runs the channel SDK logins and a recharge in-process, then checks what reaches LoginManager's
 * login data and the console log. The login type is saved when the instance is made and restored
 * in Dispose. Console output goes to m_Log so payment notifications can be found. Each test sets
 * LoginData.m_LoginType before calling the channel's Login.
 */
using System;
using System.IO;
using Xunit;

/// <summary>
/// The channel logins and payments through the game's Connect* classes, answered by the SDK
/// stand-ins (account from stubs/Sdk/sdk.ini).
/// </summary>
public class SdkTests : IDisposable
{
    Login_Type m_Type = LoginData.m_LoginType;
    StringWriter m_Log = new StringWriter();
    TextWriter m_Out = Console.Out;

    public SdkTests()
    {
        GameWorld.Start();
        // Emptied so the frame waits below end only once a login writes an account.
        LoginManager.Get().loginData.account = "";
        Console.SetOut(m_Log);
    }

    public void Dispose()
    {
        Console.SetOut(m_Out);
        LoginData.m_LoginType = m_Type;
    }

    [Fact]
    public void AnAndroidLoginFillsTheLoginDataWithTheChannelsAccount()
    {
        LoginData.m_LoginType = Login_Type.a_sbdyx;

        AndroidConnectBaidu.Login();

        Assert.True(GameWorld.Frames(() => LoginManager.Get().loginData.account != ""));
        Assert.Equal("sdkplayer1", LoginManager.Get().loginData.account);
    }

    [Fact]
    public void AnIosLoginFillsTheLoginDataWithTheChannelsAccountAndSession()
    {
        LoginData.m_LoginType = Login_Type.IOS__QY;

        ConnectWelnoRia.Login();

        Assert.True(GameWorld.Frames(() => LoginManager.Get().loginData.account != ""));
        Assert.Equal("sdkplayer1", LoginManager.Get().loginData.account);
        Assert.Equal("sdksession1", LoginManager.Get().loginData.m_SessionID);
    }

    [Fact]
    public void ARechargeComesBackUnpaidUnlessTheTestPaysIt()
    {
        LoginData.m_LoginType = Login_Type.ias__qy;
        ConnectWelnoRia.Login();

        RechargeManager.Get().Show(true);
        // The wait ends on either notification; the assert then requires the failed one.
        GameWorld.Frames(() => m_Log.ToString().Contains("notificationPurchase"));
        Assert.Contains("notificationPurchaseFailed", m_Log.ToString());

        // Set before the second Show, so only that purchase comes back paid.
        SdkStandIn.NextPaymentPaid = true;
        RechargeManager.Get().Show(true);
        GameWorld.Frames(() => m_Log.ToString().Contains("notificationPurchaseSuccess"));
        Assert.Contains("notificationPurchaseSuccess", m_Log.ToString());
    }
}
