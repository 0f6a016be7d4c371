/*
 * Detail popup for one shop item. showPopup creates the popup prefab under the object tagged
 * MainRoot, stores the item info and records the popup in the static current. Start then fills in
 * the price, title, contents and thumbnail, and styles the buy button according to the item
 * status. Pressing buy raises evShopItemDetailPopupBuy with the popup itself, leaving the purchase
 * to the subscriber. OnClose clears current before going back. Init must happen before Start,
 * because Start reads the info without a null check.
 */
using UnityEngine;

public class csShopItemDetailPopup : csPopupComponentBase {
    public static csShopItemDetailPopup current = null;

    private const string kSPRITENAME_THUMBNAIL = "img_shop_thumbnail_";
    private const string kSPRITENAME_BTNBUY_ENABLE = "bg_btn_pink";
    private const string kSPRITENAME_BTNBUY_DISABLE = "bg_btn_gray";
    [SerializeField] private GameObject _objContens = null;
    [SerializeField] private UILabel _labelPrice = null;
    [SerializeField] private UILabel _labelTitle = null;
    [SerializeField] private UILabel _labelContents = null;
    [SerializeField] private UITexture _textureThumbnail = null;
    [SerializeField] private UITexture _textureThumbnailMono = null;
    [SerializeField] private UIButton _buttonBuy = null;
    [SerializeField] private UISprite _spriteBuyButtonBG = null;
    [SerializeField] private UILabel _labelBuyButtonTitle = null;
    [SerializeField] private UILabel _labelAlert = null;
    
    private Vector3 kPOS_CONTENTS_ALERT = new Vector3(0f, 24f, 0f);
    private Vector3 kPOS_CONTENTS_DEFAULT = new Vector3(0f, 0f, 0f);

    public delegate void ShopItemDetailPopupBuy(csShopItemDetailPopup itemDetailPopup);
    public event ShopItemDetailPopupBuy evShopItemDetailPopupBuy = null;

    private csItemInfo _itemInfo = null;

    /// <summary>
    /// Returns null when the instance could not be created; current is left unchanged in that case.
    /// </summary>
    public static csShopItemDetailPopup showPopup(csItemInfo itemInfo) {
        GameObject popup = getPopup();
        if (null != popup) {
            csShopItemDetailPopup script = popup.GetComponent<csShopItemDetailPopup>();
            script.Init(itemInfo);
            current = script;
        }
        return (null != popup) ? popup.GetComponent<csShopItemDetailPopup>() : null;
    }

    private static GameObject getPopup() {
        GameObject root = GameObject.FindWithTag("MainRoot");
        string url = "Project/Money/Prefabs/Shop/ShopItemDetailPopup";
        return csPopupComponentBase.createInstance(root, url, -300f);
    }

    public csItemInfo ItemInfo {
        get { return _itemInfo; }
    }

    private void OnDestroy() {
        evShopItemDetailPopupBuy = null;
    }

    protected override void Start() {
        base.Start();
        // The price is shown as a yen amount taken from the item's Coin value.
        _labelPrice.text = "¥" + _itemInfo.Coin.ToString();
        _labelTitle.text = _itemInfo.Name;
        _labelContents.text = _itemInfo.Contents;
        // The thumbnail is loaded by sale id and shared with the monotone texture, so the status
        // switch only toggles which of the two is visible.
        _textureThumbnail.mainTexture = ResourcesLoadFromLocal.loadTexFromDocZmgFile("THUMB/img_shop_set_" + _itemInfo.SaleId);
        _textureThumbnailMono.mainTexture = _textureThumbnail.mainTexture;

        // No shows the monotone thumbnail, moves the contents up 24 units and shows the alert. Yes
        // and Paid show the colour thumbnail at the default position. Any other status leaves the
        // prefab's initial state.
        switch (_itemInfo.ItemStatus) {
            case csItemInfo.ItemStatusTypes.No:
                _textureThumbnail.gameObject.SetActive(false);
                _textureThumbnailMono.gameObject.SetActive(true);
                _objContens.transform.localPosition = kPOS_CONTENTS_ALERT;
                _labelAlert.gameObject.SetActive(true);
                _labelBuyButtonTitle.text = csGameManager.GetString("SH000012");
                break;
            case csItemInfo.ItemStatusTypes.Yes:
                _textureThumbnail.gameObject.SetActive(true);
                _textureThumbnailMono.gameObject.SetActive(false);
                _objContens.transform.localPosition = kPOS_CONTENTS_DEFAULT;
                _labelAlert.gameObject.SetActive(false);
                _labelBuyButtonTitle.text = csGameManager.GetString("SH000012");
                break;
            case csItemInfo.ItemStatusTypes.Paid:
                _textureThumbnail.gameObject.SetActive(true);
                _textureThumbnailMono.gameObject.SetActive(false);
                _objContens.transform.localPosition = kPOS_CONTENTS_DEFAULT;
                _labelAlert.gameObject.SetActive(false);
                _labelBuyButtonTitle.text = csGameManager.GetString("SH000009");
                break;
        }
        // Only the Yes status keeps the pink sprite and an enabled button component. No and Paid
        // get the gray sprite and a disabled button.
        bool disableButton = (_itemInfo.ItemStatus != csItemInfo.ItemStatusTypes.Yes);
        _buttonBuy.normalSprite = disableButton ? kSPRITENAME_BTNBUY_DISABLE : kSPRITENAME_BTNBUY_ENABLE;
        _spriteBuyButtonBG.spriteName = disableButton ? kSPRITENAME_BTNBUY_DISABLE : kSPRITENAME_BTNBUY_ENABLE;
        _buttonBuy.enabled = !disableButton;
    }

    private void Init(csItemInfo itemInfo) {
        _itemInfo = itemInfo;
    }

    /// <summary>
    /// Raises the buy event only when it has subscribers. OnDestroy clears all subscribers.
    /// </summary>
    public void OnBuyCoin() {
        if (null != evShopItemDetailPopupBuy) {
            evShopItemDetailPopupBuy(this);
        }
    }

    public void OnClose() {
        current = null;
        OnBack();
    }
}
