/// <summary>
/// One game server of the billing server's list (FuwuqiXuanzeBroad fills it from the list's JSON).
/// A value: the selection (LoginData.m_sSelect) reads as server 0 before one is chosen.
/// </summary>
public struct ServerInfo
{
    public int serverid;
    public string name;
    public string ip;
    public int port;
    public int isopen;
    // 0 normal; 5 under maintenance, shown greyed out.
    public int state;
    public int maxuser;
    public int test;
    public int isnew;
    public int reconnect;
    public int maintain;
    public string maintain_info;
    // The names, numbers and states some channels show in place of the plain ones.
    public string qyservername;
    public int qyserverid;
    public int qyserverstate;
}
