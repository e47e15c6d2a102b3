/*
 * Stores a monster id, a count and a boss flag, each set once in the constructor and exposed
 * through read-only properties. The boss flag is false when omitted.
 */
using UnityEngine;
public class MonsterWave
{
    private int monsterid;
    private int monstercount;
    private bool isboss;
    public MonsterWave(int mi, int mc, bool ib = false)
    {
        this.monsterid = mi;
        this.monstercount = mc;
        this.isboss = ib;
    }
    public int MonsterId
    {
        get
        {
            return this.monsterid;
        }
    }
    public int MonsterCount
    {
        get
        {
            return this.monstercount;
        }
    }
    public bool IsBoss
    {
        get
        {
            return this.isboss;
        }
    }
}
