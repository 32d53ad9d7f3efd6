/*
 * Wraps Unity Purchasing for one non-consumable product. Start begins initialization only while
 * the static store controller is null, and because the controller and extension provider are
 * static they outlive scene loads. Unity then reports back through OnInitialized or
 * OnInitializeFailed on this listener. BuyNoAd passes the product id to BuyProductID, which starts
 * a purchase only after both static references are set. The outcome arrives in ProcessPurchase or
 * OnPurchaseFailed, which on build index 1 notify the main menu script.
 */
using UnityEngine;
using UnityEngine.Purchasing;

public class IAPManager : MonoBehaviour, IStoreListener {

	private static IStoreController m_StoreController;          // The Unity Purchasing system.
	private static IExtensionProvider m_StoreExtensionProvider; // The store-specific Purchasing subsystems.




	public static string productNoAds = "buynoads";
	/// <summary>
	/// Assigned in Awake, so the IAPManager that woke most recently is the one exposed.
	/// </summary>
	public static IAPManager instance { get; set; }

	void Awake() {
		instance = this;
	}

	void Start() {
		if (m_StoreController == null) {
			InitializePurchasing();
		}
	}

	//--------------------------------Developer Defined---------------------------------------
	public void InitializePurchasing() {
		if (IsInitialized()) {
			return;
		}
		
		var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
		builder.AddProduct(productNoAds, ProductType.NonConsumable);

		UnityPurchasing.Initialize(this, builder);
	}

	private bool IsInitialized()
	{
		// OnInitialized assigns both references together, so a null in either means the store has
		// not reported success.
		return m_StoreController != null && m_StoreExtensionProvider != null;
	}

	public void BuyNoAd() {
		BuyProductID(productNoAds);
	} 

	void BuyProductID(string productId) {

		if (IsInitialized()) {
			Product product = m_StoreController.products.WithID(productId);
			// An id missing from the catalog yields null; that case and unavailable products start
			// no purchase.
			if (product != null && product.availableToPurchase) {
				Debug.Log(string.Format("Purchasing product asychronously: '{0}'", product.definition.id));
				m_StoreController.InitiatePurchase(product);
			} else {}
		} else {
			Debug.Log("BuyProductID FAIL. Not initialized.");
			if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex == 2)//level
			{
			}
			else if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex == 3)//stats
			{
			}
		}
		
	}

	//--------------------------------End-----------------------------------------------------


	// Store Functions-----------------------
	public void OnInitialized(IStoreController controller, IExtensionProvider extensions) {
		Debug.Log("OnInitialized: PASS");
		m_StoreController = controller;
		m_StoreExtensionProvider = extensions;
	}

	public void OnInitializeFailed(InitializationFailureReason error) {
		Debug.Log("OnInitializeFailed InitializationFailureReason:" + error);
	}

	//-----------------------------------------

	public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args) {


		// Ordinal comparison means the id must match exactly, case included.
		if (string.Equals(args.purchasedProduct.definition.id, productNoAds, System.StringComparison.Ordinal)) {

			// Level_Selection.Goto_MainMenu calls AdManager.Ads only while the "removeAds" flag is
			// true.
			PlayerPrefsX.SetBool("removeAds" , false);

			if(UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex == 1)
			{
				GameObject.FindWithTag("mainmenu").GetComponent<main_menu_script>().CheckForBanner();
				GameObject.FindWithTag("mainmenu").GetComponent<main_menu_script>().AdsPurchased();
			}
		}
		else {
			Debug.Log("Any think Purchased Gold Purchased");
		}
		// Returned on both branches, telling Unity Purchasing that this purchase needs no further
		// processing.
		return PurchaseProcessingResult.Complete;
	}

	public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason) {

		Debug.Log(string.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}", product.definition.storeSpecificId, failureReason));

		// Only build index 1 gets a callback; in other scenes the failure is just logged.
		if(UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex == 1)
		{
			GameObject.FindWithTag("mainmenu").GetComponent<main_menu_script>().AdsNotPurchased();
		}
	}
}
