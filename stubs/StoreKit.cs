// Stand-in for the StoreKit plug-in, the in-app purchases of iOS, which can't be had here: billing is not
// rebuilt. It always answers unpaid; nothing in the program sets StoreKitEventListener.paid, only a test's own call may.
using UnityEngine;

public static class StoreKitBinding {
	public static bool canMakePayments() {
		return true;
	}

	// hands the product back
	public static void requestProductData(string product) {
		Debug.Log("store: product " + product);
		StoreKitEventListener.open_iap = true;
	}

	public static void purchaseProduct(string product, int quantity) {
		Debug.Log("store: purchase of " + product + " refused");
		StoreKitEventListener.iap_failed = true;
	}
}

// the plug-in's answers, read by buy_ui
public static class StoreKitEventListener {
	public static bool open_iap, paid, iap_failed;
	public static string product_id;
}
