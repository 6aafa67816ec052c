// in the order of StoreManager.IDmarket
public enum coins
{
	dm_unlockLocations = 5,
	dm_buyapp = 6,
	/// <summary>
	/// Values are indices into StoreManager.IDmarket. _null (-1) must not reach StoreBuy.
	/// </summary>
	_null = -1
}
