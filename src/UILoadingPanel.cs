using Base;

/// <summary>
/// Shown while the race loads; the race is not in this code.
/// </summary>
public class UILoadingPanel : UIPanel
{
	public static int ID = 239518470;

	public UILoadingPanel() : base(ID, "UILoadingPanel")
	{
	}
}
