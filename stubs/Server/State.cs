// Stand-in for the game's servers: what they remember. Accounts are the billing server's
// (registered, then logged in); roles are the game server's (one per account and server, with the
// map it is on). Everything is touched under m_Lock only. As a real server keeps accounts and roles
// in its database, the stand-in keeps them in a file (run/server.json of the data root), so a
// restarted server knows them; who is online and the monsters' life are not kept.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text.Json.Serialization;

public class Account
{
    public string m_Name;
    public string m_Password;
    public string m_Mail;
    // The billing id handed out at login; the gateway's enter-map request carries it back.
    public int m_Gid;
    // The server of the last game login, "0" before the first.
    public string m_LastServerId = "0";
    // The access token of its last channel login (billing 300), which the 360 recharge is handed.
    public string m_Token = string.Empty;
}

public class Role
{
    public long m_Id;
    public string m_Account;
    public int m_ServerId;
    public string m_Name;
    public short m_Sex;
    public short m_Prof;
    public short m_Model;
    public int m_Level = 1;
    public int m_MapId;
    // When the role last entered the game (the login reply's lastlogin).
    public string m_LastLogin = string.Empty;
    // Entered a map at least once (the enter-map reply's isFirstDispatch is 1 until then).
    public bool m_Dispatched;
    // The line the role is on: the map's line ([map] line) at each entry into the game, then the
    // one it switched to (SendEnterLine).
    [JsonIgnore]
    public int m_Line;
    // The gateway connection the role is in the game on, or null: the login reply's isonline.
    [JsonIgnore]
    public Connection m_Gateway;
    // Where the role stands on its map, as the gateway's replies give it (1024 to a unit, from the
    // scene's corner): the map's spawn point on entering, then where it runs to and stops.
    [JsonIgnore]
    public int m_PosX;
    [JsonIgnore]
    public int m_PosZ;
    // How the role's partners fight (SendChangeBattleTacticMsg: 1 follow, 2 auto, 3 group attack).
    public byte m_Tactic;
    // Money and the items of the bag, as a new role starts with them ([role] of the settings).
    public int m_Gold;
    public int m_YuanBao;
    public List<RoleItem> m_Bag = new List<RoleItem>();
    // The learned skills: spell (SkillLearnMsg.spellid) to level, and the combo slot of a combo
    // skill that has one.
    public Dictionary<int, int> m_Skills = new Dictionary<int, int>();
    public Dictionary<int, int> m_ComboSlots = new Dictionary<int, int>();
    // The skills of the shortcut bar: slot to skill id (SkillAddSlotMsg.skillID).
    public Dictionary<int, int> m_ShortcutSlots = new Dictionary<int, int>();
    // The accepted tasks: id to type.
    public Dictionary<int, byte> m_Tasks = new Dictionary<int, byte>();
    // The goal monsters killed for each accepted kill task: id to count.
    public Dictionary<int, int> m_TaskKills = new Dictionary<int, int>();
    // What else a new role starts with ([role] of the settings): experience, VIP level, fame,
    // stamina, the worn equipment (grid = slot), the partners (general_main ids), the wing and
    // its level, and the newcomer-guide step.
    public int m_Exp;
    public int m_Vip;
    public int m_Fame;
    public int m_Stamina;
    public List<RoleItem> m_Equip = new List<RoleItem>();
    public List<int> m_Partners = new List<int>();
    public int m_WingId;
    public int m_WingLevel;
    public byte m_Guide;
    // The role's life on its map, full on entering one.
    [JsonIgnore]
    public int m_Hp;
    // The seven stars (BeiDouQiXing): each star's exclusive partner (0 while it is locked) and the
    // partner put on it (0 none).
    public int[] m_StarExclusive = new int[7];
    public int[] m_StarPartner = new int[7];
    // Soul training: the level (0..7), the lingqi it is raised with and the souls.
    public int m_SoulLevel;
    public int m_Lingqi;
    public int m_Soul;
    // The barracks (race) the role joined: 0 none, 1..3.
    public int m_Barracks;
    // The helper partner chosen for the next dungeon (SendChooseHelpfulPartnerMsg): its master's
    // role id and its general id, 0 none.
    [JsonIgnore]
    public long m_HelperMaster;
    [JsonIgnore]
    public int m_HelperPartner;
    // The items of the storehouse (SendNM_GS_CL_DEPOSIT_ITEM moves them from and to the bag).
    public List<RoleItem> m_Store = new List<RoleItem>();
    // The reward cards of the last dungeon's grade award (RecvNM_MAPGRADEAWARD) and the slots picked
    // of them (SendNM_CHOSECARDOK).
    [JsonIgnore]
    public List<RoleItem> m_Cards;
    [JsonIgnore]
    public List<int> m_CardsPicked;
    // What kept trainings add to the role's life, attack, defence and roar, and the roll of the last
    // training try, neither kept nor dropped yet (null: none).
    public int[] m_Trained = new int[4];
    public int[] m_TrainRoll;
    // The partner souls (general_main id to count), and the lineup's four slots (general_main ids,
    // 0 empty; null: the first four partners).
    public Dictionary<int, int> m_Souls = new Dictionary<int, int>();
    public List<int> m_Lineup;
    // The partners' levels that differ from the role's (recruited, passed on): general_main id to
    // level.
    public Dictionary<int, int> m_PartnerLevels = new Dictionary<int, int>();
    // The partners' worn equipment (grid = slot): general_main id to its items.
    public Dictionary<int, List<RoleItem>> m_PartnerEquip = new Dictionary<int, List<RoleItem>>();
    // The title the role wears (chenghao row, -1 none).
    public int m_Title = -1;
    // The role's friends (role ids).
    public List<long> m_Friends = new List<long>();
    // The roles that asked this one to be friends and have no answer yet.
    [JsonIgnore]
    public List<long> m_FriendAskers = new List<long>();
    // The mails of the role's box ([role] mails, given on its first entry).
    public List<RoleMail> m_Mails = new List<RoleMail>();
    // The online award: the day its count was last started, the awards left that day, and when
    // the next is due (counted from entering the game).
    public string m_OnlineDay = string.Empty;
    public int m_OnlineLeft;
    [JsonIgnore]
    public DateTime m_OnlineDue;
    // The continuous-login reward: the days signed in and the day of the last sign-in.
    public int m_SignDays;
    public string m_SignDay = string.Empty;
    // The dungeon entries used: "map:mode" to the count.
    public Dictionary<string, int> m_Entries = new Dictionary<string, int>();
    // The wing's blessing toward the next rank, its infusion progress toward the next level, the
    // low dans its partners made, and the partners given to it (four slots, 0 empty).
    public int m_WingBless;
    public int m_WingProgress;
    public int m_WingLowCnt;
    public int[] m_WingYuHua = new int[4];
    // The rides (their descriptions; index 1 up) and the one summoned (0 none).
    public List<string> m_Rides = new List<string>();
    [JsonIgnore]
    public int m_Riding;
    // The cultivation rounds left, and whether the round begun has yet to give its prize.
    public int m_CultiTimes;
    public bool m_CultiPrize;
    // Since when the role meditates (DateTime.MinValue: it does not).
    public DateTime m_ZazenSince = DateTime.MinValue;
    // The exp of the rest reward offered on entering, until a paid tier is taken (0: none).
    public int m_ZazenAward;
    // The hell: the tries made on the day the role last joined, when it last joined, the stages
    // its run passed and the seconds it took.
    public short m_HellCnt;
    public DateTime m_HellJoined;
    public int m_HellPassed;
    public int m_HellSeconds;
    // The guard war: the city whose war the role is in (-1 none), its score there, the cities it
    // defended, its honour award (0 none, 1 to take, 2 taken).
    [JsonIgnore]
    public int m_GuardCity = -1;
    public long m_GuardScore;
    public bool[] m_GuardDefended = new bool[3];
    public byte m_GuardAward;
    // The sky shop: how many of each tiangong row the role took.
    public Dictionary<int, int> m_SkyBought = new Dictionary<int, int>();
    // The sky tasks (task_main Type 6) the role has handed in.
    public int m_SkyFinished;
    // The loop-task refreshes the role asked for (each turns the qualities on offer on by one).
    public int m_LoopRefresh;
    // The loop tasks (row * 100 + quality) the role handed in on the day m_LoopDay (yyyy-MM-dd):
    // their number is the day's count.
    public string m_LoopDay = string.Empty;
    public List<int> m_LoopDone = new List<int>();
    // The dungeons (maptype 2) whose monsters the role has all killed.
    public List<int> m_Cleared = new List<int>();
    // The sum recharged (RecvChangeMoneyMsg's recharge) and the VIP and total-recharge awards taken
    // (bit level-1 of each flag).
    public int m_Recharge;
    public int m_VipFlag;
    public int m_TotalPayFlag;
    // The sign-in calendar: the month (year * 100 + month) of the signed days (bit n for day n) and
    // of the streak awards taken (bit n for tier n).
    public int m_SignMonth;
    public long m_SignFlag;
    public int m_SignAwards;
    // The seven-day login: the days the role entered the game on, the last of them (yyyy-MM-dd)
    // and the days' awards taken (bit day-1).
    public int m_LoginDays;
    public string m_LoginDate = string.Empty;
    public int m_LoginAwards;
    // The day (yyyy-MM-dd) the day's login reward was last taken.
    public string m_LoginRewardDate = string.Empty;
    // the stages of the prize activities whose prize the role took (kind:activity:stage)
    public List<string> m_Taken = new List<string>();
    // The series login (road to the west): the days logged in a row, the day counted last
    // (yyyy-MM-dd, empty before the first entry) and the days whose prize was taken.
    public int m_SeriesDays;
    public string m_SeriesDate = string.Empty;
    public List<int> m_SeriesTaken = new List<int>();
    // The gift codes the role used.
    public List<string> m_Codes = new List<string>();
    // The wish pool: the lingqi of the wishes (0..100), and when the ten wishes are free again.
    public int m_WishLingqi;
    public DateTime m_TenWishFree;
    // Duels: the day the role refused challenges for (yyyy-MM-dd), the duel it is in and the map
    // it came to the arena from (0 none).
    public string m_RejectDay = string.Empty;
    [JsonIgnore]
    public Duel m_Duel;
    [JsonIgnore]
    public int m_DuelFrom;
    // Athletics: the yuanqi (the arena's money), the rank (1 the first, 0 not ranked yet) and when
    // the next challenge may be made (DateTime ticks).
    public int m_YuanQi;
    public int m_AthleticsRank;
    public long m_AthleticsReady;
    // The dan-house guard: the day its tries were counted for (yyyy-MM-dd) and the tries used
    // then, the stage that can be swept ([role] danpass, then the best reached), the best stage of
    // the last run, the double-award buff, and a sweep: its state (0 none, 1 sweeping, 2 done), its
    // last stage and when it is done (DateTime ticks), and the stage of the run under way (0 none).
    public string m_DanDay = string.Empty;
    public int m_DanUsed;
    public int m_DanPass;
    public int m_DanBest;
    public bool m_DanBuff;
    public byte m_DanSweep;
    public int m_DanSweepEnd;
    public long m_DanSweepDone;
    public int m_DanStage;
    // The run's supply points left and, for the stage to come, the supply slots bought.
    public int m_DanSupply;
    public bool[] m_DanBought = new bool[3];
    // The sea market (DingHaiShenZhen): the day of the last sign-in (yyyy-MM-dd), and for each of
    // its activities the days signed and whether the make-up day (the needle) was bought.
    public string m_SeaDay = string.Empty;
    public int[] m_SeaSigned = new int[3];
    public bool[] m_SeaNeedle = new bool[3];
}

public class RoleMail
{
    public long m_Id;
    public bool m_Read;
    public string m_Sender;
    public string m_Subject;
    public string m_Content;
    public int m_Exp;
    public int m_Gold;
    // The attachments: item_main id to count, pairs in a row.
    public List<int> m_Items = new List<int>();
    // When it was put in the box (UTC ticks).
    public long m_Sent;
}

public class RoleItem
{
    public long m_Guid;
    public short m_Grid;
    public int m_Id;
    public int m_Count;
    // A fabao's luck towards its level-up (LevelUpFaBaoMsg).
    public int m_Luck;
    // An equipment's strengthening level, refining stars and the points towards the next star.
    public int m_Intensify;
    public int m_Star;
    public int m_Progress;
    // A fabao's guardian partners by slot (HuFaMsg; 0 none).
    public int[] m_Guards = new int[4];
}

public static class State
{
    public static object m_Lock = new object();

    // The life of each monster and NPC in a map (by guid), full again whenever a client is told of
    // it.
    public static Dictionary<long, int> m_NpcHp = new Dictionary<long, int>();
    public static Dictionary<string, Account> m_Accounts = new Dictionary<string, Account>();
    public static List<Role> m_Roles = new List<Role>();
    static long m_NextRoleId = 100001;
    static long m_NextItemGuid = 1;
    static string m_File;
    static JsonSerializerOptions m_Json = new JsonSerializerOptions { IncludeFields = true };

    /// <summary>
    /// Reads the accounts and roles that a run before kept in this file, if any; Save writes there.
    /// </summary>
    public static void Load(string file)
    {
        m_File = file;
        if (File.Exists(file))
        {
            JsonNode saved = JsonNode.Parse(File.ReadAllText(file));
            m_Accounts = saved["accounts"].Deserialize<Dictionary<string, Account>>(m_Json);
            m_Roles = saved["roles"].Deserialize<List<Role>>(m_Json);
            m_NextRoleId = (long)saved["nextrole"];
            m_NextItemGuid = (long)saved["nextitem"];
        }
    }

    public static void Save()
    {
        JsonObject saved = new JsonObject();
        saved["accounts"] = JsonSerializer.SerializeToNode(m_Accounts, m_Json);
        saved["roles"] = JsonSerializer.SerializeToNode(m_Roles, m_Json);
        saved["nextrole"] = m_NextRoleId;
        saved["nextitem"] = m_NextItemGuid;
        Directory.CreateDirectory(Path.GetDirectoryName(m_File));
        // written aside and then moved, so a server stopped while writing leaves the last whole file
        File.WriteAllText(m_File + ".new", saved.ToJsonString());
        File.Move(m_File + ".new", m_File, true);
    }

    public static Account FindAccount(string name)
    {
        Account account;
        return name != null && m_Accounts.TryGetValue(name, out account) ? account : null;
    }

    public static Account AddAccount(string name, string password, string mail)
    {
        Account account = new Account();
        account.m_Name = name;
        account.m_Password = password;
        account.m_Mail = mail;
        account.m_Gid = m_Accounts.Count + 1;
        m_Accounts[name] = account;
        return account;
    }

    /// <summary>
    /// The account's role on a server, or null.
    /// </summary>
    public static Role FindRole(string account, int serverId)
    {
        foreach (Role role in m_Roles)
        {
            if (role.m_Account == account && role.m_ServerId == serverId)
            {
                return role;
            }
        }
        return null;
    }

    public static Role FindRole(long id)
    {
        foreach (Role role in m_Roles)
        {
            if (role.m_Id == id)
            {
                return role;
            }
        }
        return null;
    }

    public static bool NameTaken(string name, int serverId)
    {
        foreach (Role role in m_Roles)
        {
            if (role.m_ServerId == serverId && string.Equals(role.m_Name, name, StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }
        }
        return false;
    }

    public static Role AddRole(string account, int serverId, string name, short sex, short prof, short model, int mapId)
    {
        Role role = new Role();
        role.m_Id = m_NextRoleId++;
        role.m_Account = account;
        role.m_ServerId = serverId;
        role.m_Name = name;
        role.m_Sex = sex;
        role.m_Prof = prof;
        role.m_Model = model;
        role.m_MapId = mapId;
        m_Roles.Add(role);
        return role;
    }

    /// <summary>
    /// A new item in the first free grid of a list of the role's (the bag, the worn equipment).
    /// </summary>
    public static RoleItem AddItem(List<RoleItem> list, int id, int count)
    {
        RoleItem item = new RoleItem();
        item.m_Guid = m_NextItemGuid++;
        // the first free grid
        while (list.Exists(i => i.m_Grid == item.m_Grid))
        {
            item.m_Grid++;
        }
        item.m_Id = id;
        item.m_Count = count;
        list.Add(item);
        return item;
    }
}
