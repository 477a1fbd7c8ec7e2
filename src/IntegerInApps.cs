/// <summary>
/// In-app products: the skus the store buttons buy, and what a paid purchase unlocks.
/// </summary>
public class IntegerInApps
{
	public static IntegerInApps Instance = new IntegerInApps ();
	/// <summary>
	/// No ads, unlock planes and unlock all, in the order the store buttons use.
	/// </summary>
	public string[] allSkus = { "noads", "unlockplanes", "unlockall" };

	IntegerInApps ()
	{
		GoogleIAB.purchaseSucceededEvent += purchaseSucceeded;
	}

	void purchaseSucceeded (string sku)
	{
		if (sku == allSkus[0])
			PromiseAdsManager.Instance.RemoveAds ();
		else if (sku == allSkus[1])
			Store.obj.unlockAllPlanes ();
		else if (sku == allSkus[2])
			Store.obj.unlockAllPlanesNLevels ();
	}
}
