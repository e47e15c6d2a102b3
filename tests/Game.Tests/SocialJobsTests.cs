using System.Diagnostics;
using System.IO;
using System.Text;
using Xunit;

/// <summary>
/// The social jobs (chat, friends, mail, broadcasts, the login notice, rankings) as two players
/// reach them through the main screen and the server stand-in.
/// </summary>
public class SocialJobsTests : PlayerSession
{
    const string Main = A + "MainBroad(Clone)/";
    const string Chat = A + "MChatBroad(Clone)/Anchor/";

    // A second player, with its own data root, that enters the game and runs these lines.
    Process StartOther(string account, StringBuilder output, params string[] lines)
    {
        string root = Path.Combine(m_Root, "other"), script = Path.Combine(root, "script.txt");
        Directory.CreateDirectory(root);
        Directory.CreateSymbolicLink(Path.Combine(root, "Assets"), Path.Combine(GameWorld.Root, "Assets"));
        File.WriteAllLines(script, EnterGame(account, lines));
        return Start("Player", "--config 127.0.0.1:" + m_Http + " --root " + root + " --channel " + m_Channel + " \"" + script + "\"", output);
    }

    static string[] Say(string text)
    {
        return new[] { "type " + Chat + "Input \"" + text + "\"", "touch \"" + Chat + "Send Button\"", "wait 10" };
    }

    // A line of the general channel reaches both players, a private one ("@name text") the one it
    // names, a GM command is answered on the system channel, and an empty line is refused.
    [Fact]
    public void ChatLinesReachTheirChannelsAndTheNamedPlayer()
    {
        StringBuilder seen = new StringBuilder();
        Process other = StartOther("chatb", seen, "wait ObjOther", "wait 8s", "show \"" + Main + "M_center/bottom/plane/Chat\"", "quit");
        string output = Play(EnterGame("chata", Then(Then(Then(Then(Then(
            new[] { "touch \"" + Main + "M_center/bottom/plane/Chat/Button(Chat)\"", "wait ObjOther", "wait 1s" },
            Say("hello all")), Say("@Herochatb psst")), Say("/level 5")), Say("   ")),
            "show " + A + "ScreenFlowWord", "show " + Chat + "All", "touch \"" + Chat + "Tags/system btn\"", "wait 10",
            "show " + Chat + "System", "quit")));
        Finish(other);

        Assert.Contains("label: The message is empty", output.Split("> show ")[1]);
        Assert.Contains("Table/Label label: [E4E432]Vip0 [FDD595]Herochata: [FFFFFF]hello all", output);
        Assert.Contains("Table/Label label: [Private]Herochatb:psst", output);
        Assert.Contains("Table/Label label: [System]no such command: /level 5", output);
        Assert.Contains("[FDD595]Herochata: [FFFFFF]hello all[-]", seen.ToString());
        Assert.Contains("[Private]From Herochata: psst[-]", seen.ToString());
        Assert.Equal(2, Count(ServerLog, " ChatMsg channel "));
    }

    // A's quick add on the friends board lists B, who is in the game, and asks B to be friends; B
    // answers the request that shows on its main screen, finds A in its list, writes to A in the
    // friends' chat window (A sees the bubble and the line) and removes A; once B has left the
    // game, A's next request, from B's details, is refused: B is not online.
    [Fact]
    public void AFriendIsAddedListedAndRemoved()
    {
        const string Friends = A + "FriendBroad(Clone)/";
        const string Ask = A + "OtherDetailBroad(Clone)/Anchor/Friend Button";
        const string Bubble = Main + "M_center/bottom/plane/MinChatWindow/Bubble";
        string[] details = { "tap ObjOther", "wait 30", "touch \"" + A + "ObjectBroad(Clone)\"", "wait " + A + "OtherDetailBroad(Clone)", "wait 10" };
        StringBuilder seen = new StringBuilder();
        Process other = StartOther("frndb", seen, "wait ObjOther", "wait \"" + Main + "M_top/ActivityTiShi/Button(you)\"",
            "touch \"" + Main + "M_top/ActivityTiShi/Button(you)\"", "wait \"" + Friends + "FastAddPanel/Line List/Line1/Button\"",
            "touch \"" + Friends + "FastAddPanel/Line List/Line1/Button\"", "wait " + Friends + "HuiFuPanel/Accept",
            "touch " + Friends + "HuiFuPanel/Accept", "wait 1s", "touch \"" + Main + "M_top/t_r_but/But(6friend)\"", "wait 1s",
            "show " + Friends + "FriendPanel", "touch " + Friends + "FriendPanel/content/Item/item0", "wait 10",
            "type " + Friends + "ChatWindow/Input \"hi friend\"", "touch " + Friends + "ChatWindow/Send", "wait 10",
            "touch " + Friends + "FriendPanel/content/Item/item0/Delete", "wait 10",
            "touch " + Friends + "NoticeUI(Clone)/Ok", "wait 30", "show " + Friends + "FriendPanel", "wait 4s", "quit");
        string output = Play(EnterGame("frnda", Then(Then(new[] { "wait ObjOther", "touch \"" + Main + "M_top/t_r_but/But(6friend)\"", "wait 1s",
            "touch \"" + Friends + "FriendPanel/Button(yijiantianjia)\"", "wait \"" + Friends + "FastAddPanel/Line List/Line1/Button\"",
            "show " + Friends + "FastAddPanel", "touch \"" + Friends + "FastAddPanel/Line List/Line1/Button\"", "wait 1s",
            "show " + A + "ScreenFlowWord", "wait " + Bubble, "show " + Bubble, "touch " + Bubble, "wait 10", "show " + Friends + "ChatWindow" }, details),
            "wait 8s", "touch \"" + Ask + "\"", "wait 10", "show " + A + "ScreenFlowWord", "quit")));
        Finish(other);

        string[] shown = output.Split("> show "), lists = seen.ToString().Split("> show ");
        Assert.Contains("Line1/Label(name) label: Herofrndb", shown[1]);
        Assert.Contains("label: Friend request sent to Herofrndb", shown[2]);
        Assert.Contains("Count label: 1", shown[3]);
        Assert.Contains("Title label: Chat with Herofrndb", shown[4]);
        Assert.Contains("RecordList/Record1/Label label: hi friend", shown[4]);
        Assert.Contains("content/Item/item0/Name label: Herofrnda", lists[1]);
        Assert.Contains("Label(count) label: 0/100", lists[2]);
        Assert.Contains("label: Herofrndb is not online", shown[5]);
        Assert.Contains("RecvChatWindowInfoMsg Herofrnda level 1", ServerLog);
        Assert.Contains("FriendMsg type 6 Herofrndb errcode 2", ServerLog);
    }

    // Two mails of [role] mails are in the box: the first is read, its two items (item_main 2300000,
    // named Gold) and gold taken into the bag and purse, and deleted; deleting the second, unread,
    // asks first.
    [Fact]
    public void AMailIsReadItsAttachmentTakenAndDeleted()
    {
        const string Mail = A + "MailBoxBoard(Clone)/Mail/";
        StartServerWithRole("mails=Shop|Your order|Two potions|0|50|2300000:2;Frienda|Hello|See you|0|0|", string.Empty);
        string output = Play(EnterGame("maila", "touch \"" + Main + "M_top/t_r_but/Button(Email)\"", "wait 30", "show " + Mail + "List",
            "touch " + Mail + "List/0/highlight", "wait 10", "show " + Mail + "Detail", "touch " + Mail + "Taken", "wait 30",
            "show " + Mail + "Detail", "touch " + Mail + "List/0/delete", "wait 30", "show " + Mail + "List",
            "touch " + Mail + "List/0/delete", "wait 10", "show " + A + "MailBoxBoard(Clone)/Panel", "quit"));

        string[] shown = output.Split("> show ");
        Assert.Contains("0/sender label: Shop", shown[1]);
        Assert.Contains("1/subject label: Hello", shown[1]);
        Assert.Contains("Content label: Two potions", shown[2]);
        Assert.Contains("Item0/name label: GoldX2", shown[2]);
        Assert.DoesNotContain("Item0", shown[3]);
        Assert.Contains("0/sender label: Frienda", shown[4]);
        Assert.DoesNotContain("Shop", shown[4]);
        Assert.Contains("WarningText label: This mail is not read yet. Delete it?", shown[5]);
        Assert.Contains("RecvItemChangeMsg bag grid 2 item 3 id 2300000 count 2", ServerLog);
        Assert.Contains("RecvChangeMoneyMsg gold 1050", ServerLog);
    }

    // The texts of [affiche] texts are told on entering, the higher priority first, and scroll over
    // the main screen one after the other, each twice: the banner hides between passes.
    [Fact]
    public void TheBroadcastsScrollOneAfterTheOtherByPriority()
    {
        const string Banner = A + "AfficheBroad(Clone)";
        string settings = Path.Combine(m_Root, "server.ini");
        File.WriteAllText(settings, File.ReadAllText(Path.Combine(GameWorld.Root, "stubs", "Server", "server.ini")) + "\n[affiche]\ntexts=0:The shop opens at noon;1:Double experience tonight\n");
        StartServer(" --settings " + settings);
        string[] looks = new string[20];
        for (int i = 0; i < looks.Length; i += 2)
        {
            looks[i] = "show " + Banner;
            looks[i + 1] = "wait 2s";
        }
        string output = Play(EnterGame("affia", Then(Then(new[] { "wait " + Banner + "/Anchor/Label" }, looks), "quit")));

        string[] shown = output.Split("> show ");
        Assert.Contains("Anchor/Label label: Double experience tonight", shown[1]);
        int hidden = System.Array.FindIndex(shown, s => s.Contains("! no active object " + Banner));
        int second = System.Array.FindIndex(shown, s => s.Contains("Anchor/Label label: The shop opens at noon"));
        Assert.True(hidden > 1 && second > hidden, output);
        Assert.Equal(2, Count(ServerLog, "RecvDynamicAfficheMsg"));
    }

    // The notice of the day ([affiche] notice) shows once after entering, to a role above level 1,
    // and its OK closes it.
    [Fact]
    public void TheLoginNoticeShowsAfterEntering()
    {
        const string Notice = A + "AnouncementBoard(Clone)";
        StartServerWithRole("level=2\n[affiche]\nnotice=The server restarts at midnight", string.Empty);
        string output = Play(EnterGame("annca", "wait " + Notice + "/Position/Self/Text", "show " + Notice,
            "touch " + Notice + "/Position/Self/Ok", "wait 10", "show " + Notice, "quit"));

        string[] shown = output.Split("> show ");
        Assert.Contains("Position/Self/Text label: The server restarts at midnight", shown[1]);
        Assert.Contains("! no active object " + Notice, shown[2]);
    }

    // The leaderboards of the server's roles: B, made with 500 gold, has left the game when A,
    // made with 1000 gold and a partner, opens the board. Power is the same for both; on the
    // partner and wealth pages A comes first.
    [Fact]
    public void TheRankingsListTheServersRoles()
    {
        const string Board = A + "HonourBroad(Clone)";
        StartServerWithRole("level=40\nguide=44\ngold=500", string.Empty);
        Finish(StartOther("honrb", new StringBuilder(), "quit"));
        StartServerWithRole("level=40\nguide=44\ngold=1000\npartners=101", string.Empty);
        string output = Play(EnterGame("honra", "touch \"" + Main + "M_center/bottom/plane/b_but/Up/UpPlane/But(8paihangbang)\"",
            "wait " + Board + "/Cell/Cell0", "wait 10", "show " + Board, "touch " + Board + "/Tag/Tag1", "wait 10", "show " + Board,
            "touch " + Board + "/Tag/Tag2", "wait 10", "show " + Board, "quit"));

        string[] shown = output.Split("> show ");
        Assert.Contains("Cell/Cell1/Label(value) label: 100", shown[1]);
        Assert.Contains("Cell/Cell0/Label(name) label: Herohonra\n  Cell/Cell0/Label(value) label: 1\n", shown[2]);
        Assert.Contains("Cell/Cell1/Label(name) label: Herohonrb\n  Cell/Cell1/Label(value) label: 0\n", shown[2]);
        Assert.Contains("Cell/Cell0/Label(name) label: Herohonra\n  Cell/Cell0/Label(value) label: 1000\n", shown[3]);
        Assert.Contains("Cell/Cell1/Label(name) label: Herohonrb\n  Cell/Cell1/Label(value) label: 500\n", shown[3]);
        Assert.Matches("TimeLabel label: \\d+:\\d\\d:\\d\\d", shown[3]);
    }
}
