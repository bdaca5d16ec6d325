using Base;

/// <summary>
/// The store, opened on a page (CurType) and a SKU type (0 copper, 1 silver, 2 gold). Its goods are
/// not in this code.
/// </summary>
public class UIStorePanel : UIPanel
{
	public static int ID = 392735419;

	public enum Type
	{
		StorePanel,
	}

	public Type CurType;
	public int CurSkuType;

	public UIStorePanel() : base(ID, "UIStorePanel")
	{
	}
}
