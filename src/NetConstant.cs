/*
 * Framing constants shared by the update stream reader and packet parser.
 */
using System;

public class NetConstant
{
    public static readonly String PACK_COMPART = "BPGAME";
    public static readonly int PACK_COMPART_SIZE = PACK_COMPART.Length;
    public static readonly int HEAD_SIZE = 4; //存储包长度的空间大小
}
