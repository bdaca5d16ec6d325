using Base;

/// <summary>
/// The daily reward; the player can sign on once a day. Its rewards are not in this code.
/// </summary>
public class UIDailyRewardPanel : UIPanel
{
	public static int ID = 461027385;

	public UIDailyRewardPanel() : base(ID, "UIDailyRewardPanel")
	{
	}

	public bool CanSignOn()
	{
		PlayerData playerData = (PlayerData)Framework.Model.GetData(PlayerData.ID);
		return playerData.Archive.SignOnDate != System.DateTime.Now.ToString("yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture);
	}
}
