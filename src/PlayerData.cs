using System.Collections.Generic;
using Base;
using Base.App;

/// <summary>
/// The player's progress, currencies and cars, saved as PlayerData.json.
/// </summary>
public class PlayerData : Data
{
	public static int ID = 2;

	public readonly string SaveKey = "PlayerData";
	public PlayerArchive Archive;

	public PlayerData() : base(ID)
	{
		Archive = App.LoadArchive<PlayerArchive>(SaveKey);
	}

	// Null when the player doesn't own that car.
	public void GetCarArchive(int assetID, out CarArchive archive)
	{
		archive = Archive.CarArchives.Find(car => car.AssetID == assetID);
	}

	public void ToggleADS(bool hasAds)
	{
		Archive.HasAds = hasAds;
		App.SaveArchive(SaveKey, Archive);
		Notify();
	}
}

/// <summary>
/// PlayerData's saved fields; a new player gets these defaults and owns car 1 with its first paint.
/// </summary>
public class PlayerArchive
{
	public int TopScore;
	public int Lv = 1;
	public int Exp;
	public string Nickname = "";
	public int CurrencyCopper;
	public int CurrencySilver;
	public int CurrencyGold;
	public bool HasAds = true;
	public int CurrentCarAssetID = 1;
	public List<CarArchive> CarArchives = new List<CarArchive> { new CarArchive { AssetID = 1, PaintColorHads = new List<int> { 1 } } };
	// yyyy-MM-dd of the last daily sign-on; empty for never.
	public string SignOnDate = "";
}

/// <summary>
/// One owned car: its asset, the selected paint and one flag per paint, 1 when that paint is owned.
/// </summary>
public class CarArchive
{
	public int AssetID;
	public int PaintColorIndex;
	public List<int> PaintColorHads = new List<int>();
}
