using UnityEngine;

/// <summary>
/// A car's row of Config/CarCfg: its asset ID and its prefab under Car/, tab-separated.
/// </summary>
public class CarCfg
{
	public int AssetID;
	public string Prefab;

	public static CarCfg GetCfg(int assetID)
	{
		foreach (string line in Resources.Load<TextAsset>("Config/CarCfg").text.Split('\n'))
		{
			string[] cols = line.Trim().Split('\t');
			if (cols[0] == assetID.ToString())
			{
				return new CarCfg { AssetID = assetID, Prefab = cols[1] };
			}
		}
		return null;
	}
}
