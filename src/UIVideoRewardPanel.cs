using Base;

/// <summary>
/// The video reward; its content is not in this code.
/// </summary>
public class UIVideoRewardPanel : UIPanel
{
	public static int ID = 574810362;

	public UIVideoRewardPanel() : base(ID, "UIVideoRewardPanel")
	{
	}
}
