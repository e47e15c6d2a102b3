// Stand-in for the game's gateway, the partner side of the role: training. A training try
// (SendNM_SPC_NEWTRAINTRY) of the role uses up one training pill of the bag (globalconf
// PeiYangDanPrice Description; RecvItemChangeMsg) and rolls a change of life, attack, defence and
// roar (RecvNM_SPC_NEWTRAINTRYRESULT); SendNM_SPC_NEWTRAINSAVE keeps the roll (the role's values
// with it, RecvNM_SPC_NEWTRAINSAVERESULT, and in its data from then on) or drops it.
using System;

public partial class Gateway
{
    static Random s_TrainRandom = new Random();

    void Train(Connection conn, ushort id)
    {
        Role role = conn.m_Role;
        if (id == Ids.NewTrainTry)
        {
            // SendNM_SPC_NEWTRAINTRY.FomatMsg: iDestRoleId (-1 the role), iDestRoleType, iOperateType
            int dest = NetMsg.UnFormatInt();
            int type = NetMsg.UnFormatInt();
            byte operate = NetMsg.UnFormatByte();
            NetMsg.EndUnFormat();
            int pill = int.Parse(Or(m_Settings.ReadTable("globalconf").GetIniData("PeiYangDanPrice", "Description"), "0"));
            RoleItem item = role.m_Bag.Find(i => i.m_Id == pill);
            Log.Line(conn.m_Name + " <- " + id + " SendNM_SPC_NEWTRAINTRY dest " + dest + " type " + type + " operate " + operate
                + (dest != -1 ? ", a partner's training, not served" : item == null ? ", no training pill " + pill + " in the bag, not served" : string.Empty));
            if (dest != -1 || item == null)
            {
                return;
            }
            item.m_Count--;
            if (item.m_Count == 0)
            {
                role.m_Bag.Remove(item);
            }
            SendItem(conn, eBroadType.WHERE_CARRY, item);
            role.m_TrainRoll = new int[4];
            for (int i = 0; i < 4; i++)
            {
                role.m_TrainRoll[i] = s_TrainRandom.Next(-5, 11);
            }
            // RecvNM_SPC_NEWTRAINTRYRESULT.UnFomatMsg: dest, the change of life, attack, defence, roar
            Ids.Head(Ids.RecvNewTrainTryResult);
            NetMsg.FormatInt(dest);
            foreach (int add in role.m_TrainRoll)
            {
                NetMsg.FormatInt(add);
            }
            conn.Send(NetMsg.EndFormat());
            Log.Line(conn.m_Name + " -> " + Ids.RecvNewTrainTryResult + " RecvNM_SPC_NEWTRAINTRYRESULT dest " + dest + " roll " + string.Join(",", role.m_TrainRoll));
        }
        else
        {
            // SendNM_SPC_NEWTRAINSAVE.FomatMsg: iDestRoleID, isSave (1 keep, 0 drop)
            int dest = NetMsg.UnFormatInt();
            byte save = NetMsg.UnFormatByte();
            NetMsg.EndUnFormat();
            int[] roll = role.m_TrainRoll;
            role.m_TrainRoll = null;
            Log.Line(conn.m_Name + " <- " + id + " SendNM_SPC_NEWTRAINSAVE dest " + dest + (save == 1 ? " keep" : " drop")
                + (roll == null ? ", no roll to keep, not served" : string.Empty));
            if (roll == null || save != 1)
            {
                return;
            }
            string[] keys = new string[] { "hp", "attack", "defense", "roar" };
            // RecvNM_SPC_NEWTRAINSAVERESULT.UnFomatMsg: dest, life, attack, defence, roar now
            Ids.Head(Ids.RecvNewTrainSaveResult);
            NetMsg.FormatInt(dest);
            for (int i = 0; i < 4; i++)
            {
                role.m_Trained[i] += roll[i];
                NetMsg.FormatInt(m_Settings.GetInt("role", keys[i], i == 0 ? 100 : 0) + role.m_Trained[i]);
            }
            conn.Send(NetMsg.EndFormat());
            Log.Line(conn.m_Name + " -> " + Ids.RecvNewTrainSaveResult + " RecvNM_SPC_NEWTRAINSAVERESULT dest " + dest + " trained " + string.Join(",", role.m_Trained));
        }
    }
}
