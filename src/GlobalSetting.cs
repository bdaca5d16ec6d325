/// <summary>
/// Settings shared by the whole game.
/// </summary>
public static class GlobalSetting
{
	// The app store's product ID of the game's purchases.
	public const string IAP_ID = "iap_main";
}
