/*
 * Shop tab for a package item. Init stores the item info, Reload writes it to the labels, and
 * OnBuy compares the player's coin balance with the price. When the balance is short, a yes/no
 * popup offers switching to the gem tab. Otherwise a confirmation shows the balance before and
 * after, and confirming sends a purchase request for one unit. The reply handler then shows a done
 * popup with the item name.
 */
using UnityEngine;

public class csShopItemPackage : csShopTabBase {
    private csItemInfo _itemInfo = null;
    [SerializeField] private UISprite _spriteSale = null;
    [SerializeField] private UILabel _labelName = null;
    [SerializeField] private UILabel _labelContents = null;
    [SerializeField] private UILabel _labelSpecialContents = null;
    [SerializeField] private UITexture _textureThumbnail = null;
    [SerializeField] private UIButton _btnBuy = null;
    [SerializeField] private UILabel _lblBuy = null;

    protected override void Start() {
        base.Start();
    }

    public override void Reload() {
        if (null != _itemInfo) {
            _spriteSale.gameObject.SetActive(_itemInfo.DiscountFlag);
            _labelName.text = _itemInfo.Name;
            _labelContents.text = _itemInfo.Contents;
            _labelSpecialContents.text = "very otoku";
            _lblBuy.text = "1個(" + _itemInfo.Coin + ")";
        }
    }

    public void Init(csItemInfo info) {
        _itemInfo = info;
    }

    public void OnBuy() {
        // For example, with 40 coins and a price of 50 the shortage branch runs. With 60 coins,
        // the confirmation shows 60→10.
        if (GM.GameInfo.StatusInfo.Coin < _itemInfo.Coin) {
            string msg = "ジェムがありません" + "\n" + "現在保有" + GM.GameInfo.StatusInfo.Coin + "G";

            csPopup.showPopupYESNO("key", string.Empty, msg, delegate (string key) {
            }, delegate (string key) {
                ShopPage.SelectTab(csShop.ShopPageTab.Gem);
            }, "戻る", "ジェムを購入");
        } else {
            string msg = _itemInfo.Name + "を購入します" + "[ff0000]" + "ジェム" + GM.GameInfo.StatusInfo.Coin + "→" + 
                (GM.GameInfo.StatusInfo.Coin - _itemInfo.Coin) + "消費";
            csPopup.showPopupYESNO("key", string.Empty, msg, delegate (string key) {
            }, delegate (string key) {
                sendBuyPackageItem(_itemInfo, 1);
            }, "戻る", "OK");
        }
    }

    private void sendBuyPackageItem(csItemInfo info, int cnt) {
        // Keys and values alternate in the array: sale_id, then its value, then cnt, then its
        // value.
        string[] keys = new string[]{"sale_id", info.SaleId, "cnt", cnt.ToString()};
        GM.NetMgr.SendPacket(keys, csNetManager.Url_Type.ShopBuyPackageItem, gameObject, this.receiveData);
    }
    /// <summary>
    /// Returns false only for a null or empty reply. The done popup text uses the name from the
    /// stored item info.
    /// </summary>
    private bool receiveData(csNetManager.Url_Type type, string jsonStr) {
        if (jsonStr == null || jsonStr.Equals(string.Empty)) {
            return false;
        }
        JSONObject jso = new JSONObject(jsonStr);
        if (jsoUtil.jsoResultCheck(jso)) {
            switch (type) {
                case csNetManager.Url_Type.ShopBuyPackageItem:
                    string my_coin = jsoUtil.jsoStringRead(jso, "res_data", "my_coin");
                    string use_coin = jsoUtil.jsoStringRead(jso, "res_data", "use_coin");
                    string sale_id = jsoUtil.jsoStringRead(jso, "res_data", "sale_id");

                    string msg = "購入しました" + "\n" + _itemInfo.Name;

                    csPopup.showPopupOK("key", string.Empty, msg, null, null);

                    break;
            }
        }
        return true;
    }
}
