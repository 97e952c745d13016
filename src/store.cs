/// <summary>
/// The coins of the four coin packs, in the packs' order.
/// </summary>
public class store
{
	public static int[] deals_prices = new int[] { 1000, 3000, 7500, 20000 };
}
