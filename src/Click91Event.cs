/// <summary>
/// Routes a 91 menu choice to Connect91. ENTER_91_PLATFORM opens the platform, ENTER_VIRTUAL_SHOP
/// opens the shop, and any other type does nothing.
/// </summary>
public class Click91Event
{
	public Click91Event() : base()
	{
	}

	public static void Deal91Event(ENTER91_TYPE type)
	{
		if (type == ENTER91_TYPE.ENTER_91_PLATFORM)
		{
			Connect91.Enter91();
		}
		else if (type == ENTER91_TYPE.ENTER_VIRTUAL_SHOP)
		{
			Connect91.EnterVirtualShop();
		}
	}
}
