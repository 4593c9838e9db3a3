// Stand-in for the Soomla store (a billing service, not rebuilt). The market answers unpaid: a
// purchase starts and goes no further, unless a test's own call sets MarketAnswersPaid.
using System;
using System.Collections.Generic;

namespace Soomla.Store
{
    public class PurchasableVirtualItem
    {
        public string ItemId { get; }
        public PurchasableVirtualItem(string itemId) { ItemId = itemId; }
    }

    public interface IStoreAssets
    {
        PurchasableVirtualItem[] GetGoods();
    }

    public static class StoreEvents
    {
        public static Action OnSoomlaStoreInitialized;
        public static Action<PurchasableVirtualItem> OnMarketPurchaseStarted;
        public static Action<PurchasableVirtualItem, string, Dictionary<string, string>> OnMarketPurchase;
        public static Action<PurchasableVirtualItem> OnItemPurchaseStarted;
        public static Action<PurchasableVirtualItem, string> OnItemPurchased;
        public static Action<string> OnUnexpectedErrorInStore;

        internal static void Reset()
        {
            OnSoomlaStoreInitialized = null; OnMarketPurchaseStarted = null; OnMarketPurchase = null;
            OnItemPurchaseStarted = null; OnItemPurchased = null; OnUnexpectedErrorInStore = null;
            SoomlaStore.goods.Clear();
            StoreInventory.MarketAnswersPaid = false;
        }
    }

    public static class SoomlaStore
    {
        internal static readonly Dictionary<string, PurchasableVirtualItem> goods = new Dictionary<string, PurchasableVirtualItem>();

        /// <summary>Registers the assets' goods, then raises the initialised event.</summary>
        public static void Initialize(IStoreAssets assets)
        {
            foreach (var good in assets.GetGoods()) goods[good.ItemId] = good;
            StoreEvents.OnSoomlaStoreInitialized?.Invoke();
        }
    }

    public static class StoreInventory
    {
        /// <summary>Only a test's own call sets this; the market answers unpaid otherwise.</summary>
        public static bool MarketAnswersPaid;

        public static void BuyItem(string itemId)
        {
            if (!SoomlaStore.goods.TryGetValue(itemId, out var item))
            {
                StoreEvents.OnUnexpectedErrorInStore?.Invoke("no item " + itemId);
                return;
            }
            StoreEvents.OnMarketPurchaseStarted?.Invoke(item);
            if (!MarketAnswersPaid) return;
            StoreEvents.OnMarketPurchase?.Invoke(item, "", new Dictionary<string, string>());
            StoreEvents.OnItemPurchased?.Invoke(item, "");
        }
    }
}
