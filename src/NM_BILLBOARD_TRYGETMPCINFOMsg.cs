/*
 * Send-only billboard request whose body is the single 64-bit id i8MpcGuid after the header; it
 * has no Clone or Execute override.
 */
using UnityEngine;

public class NM_BILLBOARD_TRYGETMPCINFOMsg : NetMsg
{
    // Mpc ID
    public long i8MpcGuid;
    
    public NM_BILLBOARD_TRYGETMPCINFOMsg()
        : base()
    {
        m_ID = (ushort)MSG_ID.NM_BILLBOARD_TRYGETMPCINFO;
        m_MsgLen = 0;
        m_Secret = 0x7B;
    }
    
    public override byte[] FomatMsg()
    {
        NetMsg.BeginFormat();
        
        FormatHead();

        NetMsg.FormatInt64(i8MpcGuid);
        
        return NetMsg.EndFormat();

    }
}
