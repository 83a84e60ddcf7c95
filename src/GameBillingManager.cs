/*
 * Wraps Prime31's Google Play billing for the game's store. Init loads the store table, shows a
 * wait indicator and starts billing. A "billing supported" callback queries inventory for the
 * Android products in that table. The inventory callback stores SKU info for GetPrice and hides
 * the indicator. Outside the game frame, it also queues the owned purchases the query returns, and
 * SendErrorPurchse reports them to the server one per call. Purchases started through
 * PurchaseProduct record a friend id, which purchaseSucceededEvent sends with the purchase and
 * then clears.
 */
using System.Collections.Generic;
using Prime31;
using UnityEngine;
using System.Linq;

public class GameBillingManager : MonoBehaviour {
    static GameBillingManager instance;

    /// <summary>
    /// Lazy singleton: it reuses a GameBillingManager already in the scene, and creates a new
    /// GameObject carrying one only when none exists.
    /// </summary>
    public static GameBillingManager Instance {
        get {
            if (null == instance) {
                instance = FindObjectOfType(typeof(GameBillingManager)) as GameBillingManager;
                if (null == instance) {
                    GameObject o = new GameObject("BilingListener");
                    instance = o.AddComponent(typeof(GameBillingManager)) as GameBillingManager;
                }
            }

            return instance;
        }
    }

    /// <summary>
    /// Set empty by a normal purchase and to the friend id by a friend-package purchase.
    /// purchaseSucceededEvent sends it and then clears it. Because there is one field, starting a
    /// second purchase before the first callback overwrites it.
    /// </summary>
    string friend_id = string.Empty;

    List<DBC_Store_List> mStoreDBC;


    bool isPurchaseByFriendPackage;

    string[] productIds;
    
    void Start() { 
    }

    /// <summary>
    /// The GoogleIABManager events are static, so each handler added here must be removed in
    /// OnDisable. Otherwise a disabled or destroyed listener would still be called and would be
    /// added again on every enable.
    /// </summary>
    void OnEnable() {
        GoogleIABManager.billingSupportedEvent += billingSupportedEvent;
        GoogleIABManager.billingNotSupportedEvent += billingNotSupportedEvent;
        GoogleIABManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
        GoogleIABManager.queryInventoryFailedEvent += queryInventoryFailedEvent;
        GoogleIABManager.purchaseCompleteAwaitingVerificationEvent += purchaseCompleteAwaitingVerificationEvent;
        GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
        GoogleIABManager.purchaseFailedEvent += purchaseFailedEvent;
        GoogleIABManager.consumePurchaseSucceededEvent += consumePurchaseSucceededEvent;
        GoogleIABManager.consumePurchaseFailedEvent += consumePurchaseFailedEvent;
    }

    void OnDisable() {
        GoogleIABManager.billingSupportedEvent -= billingSupportedEvent;
        GoogleIABManager.billingNotSupportedEvent -= billingNotSupportedEvent;
        GoogleIABManager.queryInventorySucceededEvent -= queryInventorySucceededEvent;
        GoogleIABManager.queryInventoryFailedEvent -= queryInventoryFailedEvent;
        GoogleIABManager.purchaseCompleteAwaitingVerificationEvent -= purchaseCompleteAwaitingVerificationEvent;
        GoogleIABManager.purchaseSucceededEvent -= purchaseSucceededEvent;
        GoogleIABManager.purchaseFailedEvent -= purchaseFailedEvent;
        GoogleIABManager.consumePurchaseSucceededEvent -= consumePurchaseSucceededEvent;
        GoogleIABManager.consumePurchaseFailedEvent -= consumePurchaseFailedEvent;
    }

    /// <summary>
    /// Must run before QueryInventory, because mStoreDBC is filled only here. The wait indicator
    /// shown here is hidden by billingNotSupportedEvent or queryInventorySucceededEvent.
    /// </summary>
    public void Init() {
        mStoreDBC = new List<DBC_Store_List>(DBC_Store_List.Select());

        WaitNetworkManager.Instance.Show();

        // Starts with an empty list so SendErrorPurchse finds a non-null list even before any
        // inventory result.
        mPurchases = new List<GooglePurchase>();

        string key = "YOUR_GOOGLE_PLAY_LICENSE_KEY";

        GoogleIAB.init(key);
    }

    public void PurchaseProduct(int store_id) {
        InAppPurchaseProductBtn(store_id);
    }

    /// <summary>
    /// Overload for a friend-package purchase; the extra id is forwarded with the purchase.
    /// </summary>
    public void PurchaseProduct(int store_id,string frind_id){
        InAppFriendPackagePurchaseProductBtn(store_id, frind_id);
    }

    public void ConsumeProduct(int store_id)
    {
        InAppConsumeItemBtn(store_id);
    }


    /// <summary>
    /// An unknown store id returns without starting a purchase. Otherwise it clears friend_id so an
    /// id left from an earlier friend purchase is not sent with this one.
    /// </summary>
    public void InAppPurchaseProductBtn(int store_id) {
        DBC_Store_List store = DBC_Store_List.GetById(store_id);
        if (null == store) {
            return;
        }

        friend_id = string.Empty;

        GoogleIAB.purchaseProduct(store.ProductID);
    }

    public void InAppFriendPackagePurchaseProductBtn(int store_id, string frind_id) {
        DBC_Store_List store = DBC_Store_List.GetById(store_id);
        if (null == store) {
            return;
        }
        friend_id = frind_id;
        // The friend id goes to purchaseProduct as its second argument. It is also kept in
        // friend_id for purchaseSucceededEvent.
        GoogleIAB.purchaseProduct(store.ProductID, frind_id);
    }

    void billingSupportedEvent() {
        Debug.Log("billingSupportedEvent");
        // Querying inventory here loads prices for GetPrice and reports owned purchases.
        QueryInventory();
    }

    public void QueryInventory()
    {
        //query for any needed items. this will also load their prices and set them on the product templates
        List<DBC_Store_List> addProducts = mStoreDBC.FindAll(d => d.OS == (int)Type_OS.AOS);
        // Only Android rows with a product id are queried. For example, rows {iOS "a", Android "",
        // Android "b"} give a query for just ["b"].
        addProducts = addProducts.FindAll(d => d.ProductID.Length > 0);
        List<string> products = new List<string>();
        foreach (var add in addProducts)
        {
            if (string.IsNullOrEmpty(add.ProductID))
            {
                continue;
            }
            products.Add(add.ProductID);
        }
        GoogleIAB.queryInventory(products.ToArray());
    }


    /// <summary>
    /// Only hides the wait indicator; no inventory query follows, so GetPrice keeps returning empty
    /// strings.
    /// </summary>
    void billingNotSupportedEvent(string error) {
        Debug.Log("billingNotSupportedEvent: " + error);

        WaitNetworkManager.Instance.Hide();
    }

    void purchaseCompleteAwaitingVerificationEvent(string purchaseData, string signature) {
        Debug.Log("purchaseCompleteAwaitingVerificationEvent. purchaseData: " + purchaseData + ", signature: " + signature);
    }

    /// <summary>
    /// Reads the SKU list from the last successful inventory query. It returns an empty string
    /// before any query has succeeded or when the id is not among the SKUs.
    /// </summary>
    public string GetPrice(string productID) {
        GoogleSkuInfo gsi;
        if (null != mSkuInfo) {
            gsi = mSkuInfo.Find(d => d.productId == productID);
            if (null != gsi) {
                return gsi.price;
            }
        }

        return string.Empty;
    }

    

    void queryInventorySucceededEvent(List<GooglePurchase> purchases, List<GoogleSkuInfo> skus) {
        Debug.Log(string.Format("queryInventorySucceededEvent. total purchases: {0}, total skus: {1}", purchases.Count, skus.Count));
        Prime31.Utils.logObject(purchases);

        mSkuInfo = skus;

        WaitNetworkManager.Instance.Hide();

        // With no owned purchases, the pending list from Init or the last run is left as it is.
        if (purchases.Count == 0)
        {
            return;
        }

        // During the game frame, the returned purchases are not queued or sent.
        if (GameFrameManager.Instance.GetFrameIndex() == eFrame.FRAME_GAME) {
            return;
        }

        // The list is copied so that clearing it later in SendErrorPurchse does not touch the list
        // the callback received.
        mPurchases = new List<GooglePurchase>(purchases);
        mIndex = 0;

        SendErrorPurchse();

    }

    List<GooglePurchase> mPurchases;
    List<GoogleSkuInfo> mSkuInfo;

    /// <summary>
    /// Index of the next queued purchase that SendErrorPurchse will report.
    /// </summary>
    int mIndex = 0;

    /// <summary>
    /// Each call sends at most one purchase and moves the index on, so something must call it again
    /// for the next one. With two queued purchases: the first call sends index 0, the second sends
    /// index 1, and the third finds 2 &gt; 1, resets the index and clears the list.
    /// </summary>
    public void SendErrorPurchse()
    {
        if (null == mPurchases)
        {
            return;
        }

        if (mIndex > mPurchases.Count - 1)
        {
            mIndex = 0;
            mPurchases.Clear();
            return;
        }

        Debug.Log(mPurchases[mIndex].ToString());

        string productId = mPurchases[mIndex].productId;
        DBC_Store_List store = DBC_Store_List.First(d => d.ProductID == productId);
        if (null != store)
        {
            // SendErrorPurchse passes the purchase's developerPayload in the same argument slot
            // where purchaseSucceededEvent passes friend_id.
            GameNetSendWrapperManager.Instance.SendBuyCrystal(store.ID, store.Price, mPurchases[mIndex].signature, mPurchases[mIndex].originalJson, false, null, mPurchases[mIndex].developerPayload, string.Empty, string.Empty);
        }

        // The index advances even when no store row matched, so unmatched purchases are skipped
        // rather than retried.
        mIndex++;
    }

    void purchaseSucceededEvent(GooglePurchase purchase) {
        Debug.Log("purchaseSucceededEvent: " + purchase);
        Debug.Log("purchaseSucceededEvent developerPayload = " + purchase.developerPayload);

        DBC_Store_List store = DBC_Store_List.First(d => d.ProductID == purchase.productId);
        if (null != store)
        {
            GameNetSendWrapperManager.Instance.SendBuyCrystal(store.ID, store.Price, purchase.signature, purchase.originalJson, false, null, friend_id, string.Empty, string.Empty);
            // friend_id is cleared only when a store row matched.
            friend_id = string.Empty;
        }
    }

    void consumePurchaseSucceededEvent(GooglePurchase purchase) {
        Debug.Log("consumePurchaseSucceededEvent: " + purchase);
    }

    void queryInventoryFailedEvent(string error) {
        Debug.Log("queryInventoryFailedEvent: " + error);
    }

    void purchaseFailedEvent(string error, int response) {
        // In the game frame, GameClearManager is told the purchase did not go through, along with
        // its Is_Continue_Purchase flag.
        if (GameFrameManager.Instance.GetFrameIndex() == eFrame.FRAME_GAME) {
            GameClearManager.Instance.OnPurchaseDefault(GameClearManager.Instance.Is_Continue_Purchase);
        }

        Debug.Log("purchaseFailedEvent: " + error);
    }

    void consumePurchaseFailedEvent(string error) {
        Debug.Log("consumePurchaseFailedEvent: " + error);
    }

    /// <summary>
    /// The consume result arrives at consumePurchaseSucceededEvent or consumePurchaseFailedEvent,
    /// which only log it.
    /// </summary>
    public void InAppConsumeItemBtn(int store_id) {
        DBC_Store_List store = DBC_Store_List.GetById(store_id);
        if (null == store) {
            return;
        }

        Debug.Log("InAppConsumeItemBtn: " + store.ProductID);
        
        GoogleIAB.consumeProduct(store.ProductID);
    }
}
