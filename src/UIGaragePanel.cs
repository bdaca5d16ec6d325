using Base;

/// <summary>
/// The garage; its content is not in this code.
/// </summary>
public class UIGaragePanel : UIPanel
{
	public static int ID = 817263544;

	public UIGaragePanel() : base(ID, "UIGaragePanel")
	{
	}
}
