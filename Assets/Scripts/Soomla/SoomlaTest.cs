using Soomla.Store;

namespace Soomla {

	/// <summary>
	/// The store's assets: one good per purchase ID, kept in goods for the menu to buy from.
	/// </summary>
	public class SoomlaTest : IStoreAssets {

		public static PurchasableVirtualItem[] goods;

		public SoomlaTest(string[] purchaseIDs){
			goods = new PurchasableVirtualItem[purchaseIDs.Length];
			for (int i = 0; i < purchaseIDs.Length; i++) {
				goods[i] = new PurchasableVirtualItem(purchaseIDs[i]);
			}
		}

		public PurchasableVirtualItem[] GetGoods(){
			return goods;
		}
	}
}
