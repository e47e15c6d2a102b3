using System;

/// <summary>
/// The training board's state: whose attributes are trained (curDestId -1 is the player, type 0;
/// a general, type 6), the rolled changes (hp, attack, defence, roar) and what a roll costs.
/// </summary>
public class NewTrainData
{
    public int curDestId;
    public int curDestType;
    public int curDestPotential;
    public int[] trainAddData = new int[4];
    public NewTrainState newTrainState = NewTrainState.NORMAL;
    public NewTrainOperateType operateType;
    /// <summary>
    /// The training pill: globalconf keeps its price in PeiYangDanPrice/Value and the item id in
    /// Description, as TianChuanLingPrice does for its item.
    /// </summary>
    public int itemid;
    public int itemybcost;
    public int moneytrainybcost;

    public NewTrainData()
    {
        int.TryParse(TableManager.Get().GetTableFrom("globalconf").GetIniData("PeiYangDanPrice", "Description"), out itemid);
    }

    /// <summary>
    /// Forgets the roll; the target (which SetUpNotVisible shows right after), the costs and the
    /// pill stay.
    /// </summary>
    public void Clear()
    {
        for (int i = 0; i < trainAddData.Length; i++)
        {
            trainAddData[i] = 0;
        }
        newTrainState = NewTrainState.NORMAL;
    }
}
