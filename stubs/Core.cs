// Stand-in for the app store's billing (Core.IAPMgr): not rebuilt. It makes no purchase and
// answers unpaid; only a test sets another response.
namespace Core
{
	public static class IAPMgr
	{
		// 0 is paid; 1 is the store's answer for a purchase that did not go through.
		public static int Response = 1;

		public static void Purchase(string iapID, string skuID, System.Action<int, string> onResult)
		{
			onResult(Response, skuID);
		}
	}
}
