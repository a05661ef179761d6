/*
 * Wraps the Prime31 GoogleIAB plugin in a Unity singleton that survives scene loads. It starts
 * billing, queries inventory, buys and consumes products, and turns the plugin's result callbacks
 * into static events for game code. Init must run first so GoogleIAB.init gets the key and the
 * product list is kept for a later QueryInventory(null). PurchaseItem records ActivatedProductID
 * and pauses ping checking; OnPurchase or OnPurchaseError resumes it and raises
 * OnPurchaseCompleteEvent, and OnPurchaseError or OnConsumeProduct clears the ID. Store price info
 * and purchased receipts are cached in a dictionary and a list that Clear empties.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Prime31;

public class InAppManager : MonoBehaviour
{
    static InAppManager ms_instance = null;

    public static InAppManager Instance
    {
        get
        {
            // The instance is resolved lazily: first any InAppManager already in the scene,
            // otherwise a new object that carries both InAppListener and InAppManager and is kept
            // across scene loads.
            if (null == ms_instance)
            {
                // 씬에 있나?
                ms_instance = FindObjectOfType(typeof(InAppManager)) as InAppManager;

                // 처음 만들어졌거나 없나보다.
                if (null == ms_instance)
                {
                    // 게임 오브젝트 생성
                    GameObject go = new GameObject("InAppManager");

                    // 씬이 바뀌어도 게임오브젝트가 파괴되지 않도록 한다.
                    GameObject.DontDestroyOnLoad(go);

                    // The listener is added to the same persistent object, so it lives and
                    // survives scene changes together with the manager.
                    go.AddComponent<InAppListener>();

                    // 게임 오브젝트에 인스턴스 달기
                    ms_instance = go.AddComponent<InAppManager>();
                }
            }

            // 인스턴스 리턴.
            return ms_instance;
        }
    }

    /// <summary>
    /// Returns the cached field without searching or creating, so it is null until the Instance
    /// getter has assigned it.
    /// </summary>
    public static InAppManager Instance_noneCreate
    {
        get
        {
            return ms_instance;
        }
    }

    /// <summary>
    /// Resets all cached state, so m_arrayProduct becomes null and a later QueryInventory(null)
    /// passes null to the plugin until Init runs again.
    /// </summary>
    public void Clear() {
		this.m_arrayProduct = null;
		this.IsAvailable = false;
		this.ActivatedProductID = string.Empty;
		m_listPurchasedProducts.Clear ();
        m_dictStoreProductInfo.Clear();
	}

	public List<PurchasedProductInfo>	GetPurchasedList()				{ return m_listPurchasedProducts; }

	public bool							IsAvailable						{ get; set; }
	public string						ActivatedProductID				{ get; set; }	//옵저버 핸들. 연관되는 아이템의 ID.
	public bool							IsBuySoundDisable				{ get; set; }	//진동과 상품 어필을 접속 당 한번으로 제한하기 위해.

    /// <summary>
    /// Product IDs kept by InitNative for a QueryInventory call with a null argument;
    /// QueryInventory resets it to null after each call.
    /// </summary>
    string[]                            m_arrayProduct      = null;
    // 유료 아이템.
	List<PurchasedProductInfo>			m_listPurchasedProducts = new List<PurchasedProductInfo>();
	/// <summary>
	/// Keyed by store product ID; OnAddStoreProductInfo fills or updates it and
	/// GetStoreProductFormatedPrice reads it.
	/// </summary>
	Dictionary<string, StoreProductInfo>m_dictStoreProductInfo  = new Dictionary<string, StoreProductInfo>();

    public delegate void CheckInventoryCompleteEvent(bool result);
	public static CheckInventoryCompleteEvent	OnCheckInventoryCompleteEvent;
    /// <summary>
    /// result is true only from OnPurchase, where data carries the receipt; OnPurchaseError passes
    /// false, null data, the error text and the cancel flag.
    /// </summary>
    public delegate void PurchaseCompleteEvent(bool result, PurchasedProductInfo data, string error, bool is_canceled);
	public static PurchaseCompleteEvent			OnPurchaseCompleteEvent;
	public delegate void ConsumeCompleteEvent(string id);
	public static ConsumeCompleteEvent			OnConsumeCompleteEvent;

    #region Garsanex storeKey

    string appkey = "YOUR_GOOGLE_PLAY_LICENSE_KEY";

    // 완료된 결제 리시트 데이터 클래스
    public class PurchasedProductInfo
    {
        const string SIGNATURE_KEY = "Signature";
        /// <summary>
        /// The receipt becomes a JSON object with PurchaseData and Signature entries; every caller
        /// shown passes DateTime.UtcNow.Ticks as the key.
        /// </summary>
        public PurchasedProductInfo(string id, string data, string signature, long key)
        {
            productID = id;
            purchaseKey = key;

            var dic = new Dictionary<string, object>();
            dic.Add("PurchaseData", data);
            dic.Add(SIGNATURE_KEY, signature);
            receipt = dic.toJson();
        }

        /// <summary>
        /// Reads productID, receipt and purchaseKey from a JSON object; a missing key leaves its
        /// field at the default, and the long cast succeeds only if the parser boxed purchaseKey as
        /// a long.
        /// </summary>
        public PurchasedProductInfo(string data)
        {
            Dictionary<string, object> dicReceipt = data.dictionaryFromJson();
            object result;

            if (dicReceipt.TryGetValue("productID", out result))
                productID = (string)result;

            if (dicReceipt.TryGetValue("receipt", out result))
                receipt = (string)result;

            if (dicReceipt.TryGetValue("purchaseKey", out result))
                purchaseKey = (long)result;
        }

        /// <summary>
        /// Gives the Signature entry of the receipt JSON, or empty when the receipt is empty, does
        /// not parse to an object, or lacks that key.
        /// </summary>
        public string GetTransactionID()
        {
            if (string.IsNullOrEmpty(receipt))
                return string.Empty;

            Dictionary<string, object> dicReceipt = MiniJSON.Json.Deserialize(receipt) as Dictionary<string, object>;
            if (dicReceipt != null && dicReceipt.ContainsKey(SIGNATURE_KEY))
            {
                return (string)dicReceipt[SIGNATURE_KEY];
            }

            return string.Empty;
        }
        public string productID;
        public string receipt;
        public long purchaseKey;
    }

    // 스토어 상품 정보 데이터 클래스
    class StoreProductInfo
    {
        public StoreProductInfo(string _formattedPrice, string _title, string _description, string _currencySymbol, string _currencyCode)
        {
            formattedPrice = _formattedPrice;
            title = _title;
            description = _description;
            currencySymbol = _currencySymbol;
            currencyCode = _currencyCode;
        }

        public string formattedPrice;
        public string title;
        public string description;
        public string currencySymbol;
        public string currencyCode;
    }

    #endregion

    #region Garsanex Public function

    //스토어에게서 Product 리스트 받아온다.
    public void Init(string[] arrayProduct)
    {
        // 초기화하는 부분.
        InitNative(arrayProduct);
    }

    // 스토어에게 아이템 구입을 요청한다.
    public void PurchaseItem(string product_id, string payload, string spot)
    {
        // ping 측정 멈춰.
        Singleton<GameObjectNetworkFrame>.Instance.RequestNotifyExtendCheckPingTime(true);

        // ID를 기억해 둔다.
        this.ActivatedProductID = product_id;

        // 요청한다.
        this.RequestPurchaseItem(product_id, payload);
    }

    #endregion

    #region Garsanex Private Function
    // 초기화. 구입 가능한 아이템 확인
    void InitNative(string[] arryProduct)
    {
		GoogleIAB.init(appkey);
        // Kept after starting the plugin so QueryInventory(null) can reuse the list.
        m_arrayProduct = arryProduct;
    }

	// 구입 가능한 아이템 확인.
    public void QueryInventory(string[] arrayProduct)
    {
        // Example: Init(ids) then QueryInventory(null) queries ids, but a second
        // QueryInventory(null) passes null because the first call reset the field.
        if(null == arrayProduct)
        {
            arrayProduct = m_arrayProduct;
        }

		GoogleIAB.queryInventory(arrayProduct);
		m_arrayProduct = null;
	}

	//현재 사용중인 스토어 타입.
	public BraveRix.eStoreType GetStoreType()
	{
		return BraveRix.eStoreType.eStoreType_Android;
	}

	// 구입 요청
    void RequestPurchaseItem(string product_id, string payload)
    {
		GoogleIAB.purchaseProduct(product_id, payload);
    }

	//소모 아이템화(다시 구입 가능하도록 만든다).
	public void ConsumeItem(string product_id)
	{
		GoogleIAB.consumeProduct (product_id);
	}

    /// <summary>
    /// Returns empty for any ID not yet reported through OnAddStoreProductInfo.
    /// </summary>
    public string GetStoreProductFormatedPrice(string storeProductId)
    {
        if (m_dictStoreProductInfo.ContainsKey(storeProductId))
            return m_dictStoreProductInfo[storeProductId].formattedPrice;
        else
            return string.Empty;
    }
    #endregion

    #region Garsanex Event

    public void OnAddStoreProductInfo(string storeProductId, string formattedPrice, string title, string description, string currencySymbol, string currencyCode)
    {
        Debug.Log(storeProductId + "," + formattedPrice);
        StoreProductInfo info = null;
        // Existing entries are updated in place because Dictionary.Add would throw on a repeated
        // ID.
        if (m_dictStoreProductInfo.TryGetValue(storeProductId, out info))
        {
            info.formattedPrice = formattedPrice;
            info.title = title;
            info.description = description;
            info.currencySymbol = currencySymbol;
            info.currencyCode = currencyCode;
        }
        else
        {
            m_dictStoreProductInfo.Add(storeProductId, new StoreProductInfo(formattedPrice, title, description, currencySymbol, currencyCode));
        }
    }

	// 구입된 상품에 대하여.
	public void OnAddPurchasedProduct(GooglePurchase data)
    {
        // Keeps at most one entry per product ID, so a repeat report of the same ID is ignored
        // until Clear; the timestamp key is taken when the entry is first added.
        bool contains = m_listPurchasedProducts.Exists(r => r.productID == data.productId);
        if (contains == false)
        {
            var product = new PurchasedProductInfo(data.productId, data.originalJson, data.signature, DateTime.UtcNow.Ticks);
            m_listPurchasedProducts.Add(product);
            Debug.Log("AddPurchase >> " + data.purchaseState.ToString() + " " + product.receipt);
        }
    }
	//InApp 상품 확인 완료 후.
	public void OnCheckInventoryComplete(bool result)
	{
		if (OnCheckInventoryCompleteEvent != null) {
			OnCheckInventoryCompleteEvent(result);
		}
	}
	//additional embedded json data.
	public void OnAwaitingVerificationData(string purchaseData, string signature)
	{
	}
	//Purchase 완료후.
	public void OnPurchase(string id, string receipt, string signature)
	{
        // Resumes the ping checking that PurchaseItem paused; the receipt object is only built
        // when a handler is attached, and ActivatedProductID stays set for OnConsumeProduct to
        // clear.
        Singleton<GameObjectNetworkFrame>.Instance.RequestNotifyExtendCheckPingTime(false);
		if (OnPurchaseCompleteEvent != null) {
			PurchasedProductInfo product = new PurchasedProductInfo(id, receipt, signature, DateTime.UtcNow.Ticks);
			OnPurchaseCompleteEvent(true, product, string.Empty, false);
		}
	}
	//Purchase 실패후.
	public void OnPurchaseError(string error, bool is_canceled)
	{
		Singleton<GameObjectNetworkFrame>.Instance.RequestNotifyExtendCheckPingTime(false);
		if (OnPurchaseCompleteEvent != null)
	    {
            OnPurchaseCompleteEvent(false, null, error, is_canceled);
		}

		// Cleared after handlers run, so they can still read the failed product's ID.
		this.ActivatedProductID = string.Empty;
	}
	//구입아이템을 소모시키면 불린다.
	public void OnConsumeProduct(string storeProductId = null)
	{
		if (OnConsumeCompleteEvent != null) {
			OnConsumeCompleteEvent(storeProductId);
		}

		// Cleared after handlers run, so they can still read the ID of the product being consumed.
		this.ActivatedProductID = string.Empty;
	}

    #endregion
}
