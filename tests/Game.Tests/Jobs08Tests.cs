/*
 * Builds server messages by hand with NetMsg's static format calls, feeds them to the real
 * handlers through Execute and checks the player's data, the boards and the floating words. Button
 * tests click through SendMessage("OnClick") and capture what is sent with GameWorld.Sent.
 * Floating words are counted before and after each step, so words left by other tests do not
 * matter. xUnit makes a new instance for each test and calls Dispose after it, so the constructor
 * saves the player's GUID, VIP level and mall money and Dispose puts them back.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Activities, economy, social and system jobs: a server message fed to its real handler
/// shows on the manager's board or data; a button takes its branch on the player's state.
/// </summary>
public class Jobs08Tests : IDisposable
{
    // The player's state the tests change; other boards read the vip table by the VIP level.
    readonly long m_Guid;
    /// <summary>
    /// Saved here and put back by Dispose, so a test can set them freely.
    /// </summary>
    readonly int m_Vip, m_Money;

    public Jobs08Tests()
    {
        GameWorld.Start();
        m_Guid = Me.m_PlayerData.m_GUID;
        m_Vip = Me.GetVipLv();
        m_Money = Me.m_PlayerData.m_MallMoney;
    }

    public void Dispose()
    {
        Me.m_PlayerData.m_GUID = m_Guid;
        Me.SetVipLv(m_Vip);
        Me.m_PlayerData.m_MallMoney = m_Money;
    }

    static ObjMe Me { get { return GameMain.m_sGameMain.m_Me; } }

    // How many floating words now show the text.
    static int Words(string text)
    {
        // Inactive labels are counted too; comparing the count before and after a step isolates
        // the words that step added.
        return GameUI.Get().GetAnchor().GetComponentsInChildren<UILabel>(true)
            .Count(l => l.gameObject.name == "ScreenFlowWord" && l.text == text);
    }

    static string Dic(int id)
    {
        return GameUI.Get().GetDicText(id);
    }

    /// <summary>
    /// Message 448: an operation short, GUID, a short 3, name, level 12, last logout, then a date
    /// string.
    /// </summary>
    static byte[] FriendMsg(short type, long guid, string name, string lastlogout)
    {
        NetMsg.BeginFormat();
        new NetMsg { m_ID = 448 }.FormatHead();
        NetMsg.FormatShort(type);
        NetMsg.FormatInt64(guid);
        NetMsg.FormatShort(3);
        NetMsg.FormatString(name);
        NetMsg.FormatShort(12);
        NetMsg.FormatString(lastlogout);
        NetMsg.FormatString("2026-12-14");
        return NetMsg.EndFormat();
    }

    static void Feed(NetMsg msg, byte[] bytes)
    {
        msg.Execute(bytes, 0, bytes.Length);
    }

    [Fact]
    public void AFriendListMessageAddsTheFriendWithANoticeAndItsDeleteTakesHimOut()
    {
        GameWorld.Start();
        // The count of notice 17026, filled with the friend's name, before the message.
        int words = Words(string.Format(Dic(17026), "友一"));

        // Operation 0 adds the friend; with an empty last logout the friend is listed online.
        Feed(new RecvFriendListMsg(), FriendMsg(0, 701, "友一", ""));

        FrdBlkInfo friend = Me.m_Data.m_friendList.Single(f => f.objname == "友一");
        Assert.Equal(701, friend.guid);
        Assert.Equal(12, friend.objlevel);
        Assert.True(friend.isonline);
        Assert.Equal(words + 1, Words(string.Format(Dic(17026), "友一")));
        // The same name again is not a second friend.
        Feed(new RecvFriendListMsg(), FriendMsg(5, 701, "友一", "yesterday"));
        Assert.Single(Me.m_Data.m_friendList, f => f.objname == "友一");

        // Operation 1 removes the friend of that name.
        Feed(new RecvFriendListMsg(), FriendMsg(1, 701, "友一", ""));

        Assert.DoesNotContain(Me.m_Data.m_friendList, f => f.objname == "友一");
    }

    [Fact]
    public void AChatMessageGoesToTheChatListAndTheMainScreensPreviewWhileChatIsClosed()
    {
        GameWorld.Start();
        ChatManager chat = ChatManager.Get();
        // With chat closed, the message counts as unviewed and shows in the main screen's preview.
        chat.m_isOpen = false;
        int unviewed = chat.chatData.unviewedList.Count;
        NetMsg.BeginFormat();
        new NetMsg { m_ID = 32 }.FormatHead();
        // Two GUIDs, the channel, the speaker, an empty string, the text and an int 2, in the
        // handler's read order.
        NetMsg.FormatInt64(11);
        NetMsg.FormatInt64(0);
        NetMsg.FormatShort((short)ChatChannel.GENERAL);
        NetMsg.FormatString("说话人");
        NetMsg.FormatString("");
        NetMsg.FormatString("hello */ world");
        NetMsg.FormatInt(2);
        byte[] bytes = NetMsg.EndFormat();

        Feed(new RecvChatMsg(), bytes);

        Record last = (Record)chat.chatData.ChatList[chat.chatData.ChatList.Count - 1];
        Assert.Equal("说话人", last.fromuser);
        Assert.Equal("hello Ж world", last.context);
        Assert.Equal(unviewed + 1, chat.chatData.unviewedList.Count);
        Assert.NotNull(chat.MainChatLabel);
        Assert.Contains("hello Ж world", chat.MainChatLabel.text);
    }

    static byte[] VipMsg(long guid, int level)
    {
        NetMsg.BeginFormat();
        new NetMsg { m_ID = 0x340 }.FormatHead();
        NetMsg.FormatInt64(guid);
        NetMsg.FormatInt(level);
        return NetMsg.EndFormat();
    }

    [Fact]
    public void AVipLevelUpForThePlayerSetsHisLevelAndTheMusterBadgeAndOneForAnotherIsIgnored()
    {
        GameWorld.Start();
        Me.m_PlayerData.m_GUID = 4242;
        // GUID 4242 and VIP 1, so that a level up for 4243 can be told apart.
        Me.SetVipLv(1);

        // A level up for another GUID leaves the player's VIP level at 1.
        Feed(new RecvVipLevelUp(), VipMsg(4243, 5));
        Assert.Equal(1, Me.GetVipLv());

        Feed(new RecvVipLevelUp(), VipMsg(4242, 5));
        Assert.Equal(5, Me.GetVipLv());
        // The muster badge sprite is "v" followed by the new level.
        Assert.Equal("v5", MusterManager.Get().mbd.transform.FindChild("feizhandou/vip/Button(vip)/Sprite (v1)").GetComponent<UISprite>().spriteName);
    }

    // A shop slot's buy button bound to goods of the price and VIP level, in the open shop.
    static ShopGoods ShopButton(int price, int vip, int buyOnce)
    {
        ShopManager.Get().Show(true);
        Assert.True(GameWorld.Frames(() => ShopManager.Get().m_Broad != null));
        // A condition that never holds keeps frames running until Frames gives up, so the shop
        // finishes filling before a button is taken.
        GameWorld.Frames(() => false);
        // The first ShopGoods whose object is named Button, inactive ones included.
        ShopGoods goods = ShopManager.Get().m_Broad.GetComponentsInChildren<ShopGoods>(true).First(g => g.gameObject.name == "Button");
        // The shop table of the bundle has no goods, so its slots are hidden: the test's goods show.
        goods.transform.parent.gameObject.SetActiveRecursively(true);
        // SetData binds the button to goods with index 7 and id 20001 and the given price, VIP
        // level and buyOnce.
        goods.SetData(new DataShopGoods
        {
            m_Index = 7, m_iGoodsType = 1, m_iGoodsId = 20001, m_sName = "goods", m_sIconName = "icon",
            m_iPrice = price, m_buyOnce = buyOnce, m_iNeedVipLv = vip,
        });
        return goods;
    }

    [Fact]
    public void ShopBuyWithTooLowVipOrTooFewYuanbaoShowsItsWordAndSendsNothingElseItSendsTheBuy()
    {
        GameWorld.Start();
        // Price 100, VIP 3 needed.
        ShopGoods goods = ShopButton(100, 3, 1);
        Me.SetVipLv(2);
        Me.m_PlayerData.m_MallMoney = 1000;
        string vipWord = string.Format(Dic(12550), 3);
        int vipWords = Words(vipWord);
        // VIP 2 is below 3: nothing is sent, and one more word 12550 with the needed level filled
        // in shows.
        Assert.Empty(GameWorld.Sent(() => goods.gameObject.SendMessage("OnClick", null, SendMessageOptions.DontRequireReceiver)));
        Assert.Equal(vipWords + 1, Words(vipWord));

        Me.SetVipLv(3);
        Me.m_PlayerData.m_MallMoney = 99;
        int poorWords = Words(Dic(10067));
        // The VIP level is now enough, but 99 is below the price of 100: word 10067, nothing sent.
        Assert.Empty(GameWorld.Sent(() => goods.gameObject.SendMessage("OnClick", null, SendMessageOptions.DontRequireReceiver)));
        Assert.Equal(poorWords + 1, Words(Dic(10067)));

        Me.m_PlayerData.m_MallMoney = 100;
        // 100 equals the price, which is enough, so the buy is sent.
        byte[] sent = GameWorld.Sent(() => goods.gameObject.SendMessage("OnClick", null, SendMessageOptions.DontRequireReceiver));
        // The expected bytes: the slot's index, the goods id and a count of one.
        byte[] expected = new SendBuyShopGoodsMsg { m_Index = goods.m_Index, m_iGoodsId = goods.m_iGoodsId, m_iNum = 1 }.FomatMsg();
        Assert.Equal(expected, sent);
        ShopManager.Get().Show(false);
    }

    // The table bundle's dictionary has no text for the buy replies' words (10052, 20008): each
    // shows as an empty word.
    [Fact]
    public void ABuyReplyShowsAWordForSuccessAndSoldOutOnlyNotForOtherCodes()
    {
        GameWorld.Start();
        // Codes 0 and 14 each add one word (10052 on success, 20008 for 14); code 3 adds none.
        foreach (byte code in new byte[] { 0, 14, 3 })
        {
            int words = Words(Dic(code == 0 ? 10052 : 20008));
            NetMsg.BeginFormat();
            new NetMsg { m_ID = 768 }.FormatHead();
            NetMsg.FormatByte(code);
            Feed(new RecvBuyGoodsMsg(), NetMsg.EndFormat());
            Assert.Equal(code == 3 ? words : words + 1, Words(Dic(code == 0 ? 10052 : 20008)));
        }
    }

    [Fact]
    public void AMailIsTakenOutOfTheMailboxOnlyWhenTheServerEchoesItsDelete()
    {
        GameWorld.Start();
        // Two mails are put straight into the list; no message adds them.
        Me.m_Data.m_MailList.Add(new MailItem { id = 9001, Subject = "a" });
        Me.m_Data.m_MailList.Add(new MailItem { id = 9002, Subject = "b" });

        NetMsg.BeginFormat();
        new NetMsg { m_ID = 912 }.FormatHead();
        NetMsg.FormatInt64(9001);
        // Message 912 carries one mail id; only that mail leaves the list.
        Feed(new SeReNM_DELETE_MAIL(), NetMsg.EndFormat());

        Assert.DoesNotContain(Me.m_Data.m_MailList, m => m.id == 9001);
        Assert.Contains(Me.m_Data.m_MailList, m => m.id == 9002);
    }
}
