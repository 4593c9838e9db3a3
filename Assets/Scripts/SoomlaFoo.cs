/*
 * Sets up the Soomla store at start and subscribes to its purchase events. A completed market
 * purchase whose ID matches the first entry of purchaseIDs sets the ad-removal preference and
 * hides the banner.
 */
using UnityEngine;
using System.Collections.Generic;
using Soomla.Store;

/// <summary>
/// Initializes the store with purchaseIDs and appends each store event's text to eventLog.
/// </summary>
public class SoomlaFoo : MonoBehaviour {


	public string[] purchaseIDs;
	/// <summary>
	/// Entries are joined onto this starting text with no separator.
	/// </summary>
	string eventLog = "<nothing>";

	// Use this for initialization
	void Start () {
		Debug.Log("Initialize Soomla Foo Purchase Items No-"+purchaseIDs.Length);
		// Subscribed before Initialize so that the initialized event, if raised during that call,
		// reaches its handler.
		StoreEvents.OnSoomlaStoreInitialized           += OnStoreControllerInitialized;
		SoomlaStore.Initialize(new Soomla.SoomlaTest(purchaseIDs));
		
		StoreEvents.OnMarketPurchaseStarted            += OnMarketPurchaseStarted;
		StoreEvents.OnMarketPurchase                   += OnMarketPurchase;
		StoreEvents.OnItemPurchaseStarted              += OnItemPurchaseStarted;
		StoreEvents.OnItemPurchased                    += OnItemPurchased;
		StoreEvents.OnUnexpectedErrorInStore           += OnUnexpectedErrorInStore;
	}
	
	public void OnMarketPurchaseStarted(PurchasableVirtualItem pvi) {
		Debug.Log ("OnMarketPurchaseStarted: " + pvi.ItemId);
		eventLog += "OnMarketPurchaseStarted: " + pvi.ItemId;
	}
	
	public void OnItemPurchaseStarted(PurchasableVirtualItem pvi) {
		Debug.Log ("OnItemPurchaseStarted: " + pvi.ItemId);
		eventLog += "OnItemPurchaseStarted: " + pvi.ItemId;
	}
	
	public void OnMarketPurchase(
		                PurchasableVirtualItem pvi, 
	                      string item, 
	                      Dictionary<string, string> parameters
	                      ) {

		Debug.Log ("OnMarketPurchase: " + pvi.ItemId);
		// Only purchaseIDs[0] unlocks anything, so the array needs at least one entry.
		if(pvi.ItemId == purchaseIDs[0]){
			remove_ads();
			Debug.Log("Test Purchased Successfully !");
		}
		eventLog += "OnMarketPurchase: " + pvi.ItemId;
	}
	
	public void OnItemPurchased(PurchasableVirtualItem pvi, string item) {
		Debug.Log ("OnItemPurchased: " + pvi.ItemId);
		eventLog += "OnItemPurchased: " + pvi.ItemId;
	}

	public void OnStoreControllerInitialized() {
        Debug.Log ("OnStoreControllerInitialized");
        eventLog += "OnStoreControllerInitialized";
    }
	
	public void OnUnexpectedErrorInStore(string err) {
		Debug.Log ("OnUnexpectedErrorInStore" + err);
		eventLog += "OnUnexpectedErrorInStore" + err;
	}


	/// <summary>
	/// Uses the same flag MainMenuScript and SelectionScript check before showing ads; once it is
	/// set, later calls do nothing.
	/// </summary>
	public void remove_ads()
    {
        if (!PlayerPrefsX.GetBool("cts_unlock_remove_ads"))
        {
            GSSdk.Instance.HideBanner();
            PlayerPrefsX.SetBool("cts_unlock_remove_ads", true);
        }
    }

}
