/*
 * Builds one gem row for the shop list. GetItem loads the ShopGemListItem prefab under a parent,
 * stores the coin info through Init and hooks a click callback. Unity's Start then fills the
 * inherited labels and sprites from that info. Init has to run before Start, because Start does
 * nothing while no info is set. The thumbnail sprite is picked by coin-count thresholds, and
 * discounted entries get a sale badge and an extra contents line.
 */
using UnityEngine;

public class csShopGemListItem : csShopListItemBase {
    private csCoinInfo _coinInfo = null;
    public csCoinInfo CoinInfo {
        get { return _coinInfo; }
    }
    private const string kKEY_SPRITENAME_GEM01 = "img_shop_gem1";
    private const string kKEY_SPRITENAME_GEM02 = "img_shop_gem2";
    private const string kKEY_SPRITENAME_GEM03 = "img_shop_gem3";
    private const string kKEY_SPRITENAME_GEM04 = "img_shop_gem4";
    private const string kKEY_SPRITENAME_GEM05 = "img_shop_gem5";
    private const string kKEY_SPRITENAME_GEM06 = "img_shop_gem6";
    private const int kVALUE_GEM01 = 1;
    private const int kVALUE_GEM02 = 3;
    private const int kVALUE_GEM03 = 5;
    private const int kVALUE_GEM04 = 10;
    private const int kVALUE_GEM05 = 30;
    private const int kVALUE_GEM06 = 50;

    public static csShopGemListItem GetItem(GameObject parent, csCoinInfo info, EventDelegate.Callback callback) {
        string url = "Shop";
        string obj_name = "ShopGemListItem";
        csShopGemListItem item = csAssistFunc.LoadTargetProjectPrefab(parent, url, obj_name).GetComponent<csShopGemListItem>();
        item.Init(info);
        item.AddOnclick(callback);
        return item;
    }
    /// <summary>
    /// Checks the thresholds from largest to smallest and returns the first one the count reaches.
    /// For example, 7 fails 50, 30 and 10, meets 5 and gives the gem3 sprite. Any count below 3,
    /// zero or negative included, falls through to gem1.
    /// </summary>
    private static string GetThumbnailSpriteName(int coin) {
        if (kVALUE_GEM06 <= coin) return kKEY_SPRITENAME_GEM06;
        if (kVALUE_GEM05 <= coin) return kKEY_SPRITENAME_GEM05;
        if (kVALUE_GEM04 <= coin) return kKEY_SPRITENAME_GEM04;
        if (kVALUE_GEM03 <= coin) return kKEY_SPRITENAME_GEM03;
        if (kVALUE_GEM02 <= coin) return kKEY_SPRITENAME_GEM02;
        return kKEY_SPRITENAME_GEM01;
    }
    private void Start() {
        if (null != _coinInfo) {
            _labelName.text = _coinInfo.Name;
            _labelContents.text = _coinInfo.Contents;
            _objContents.SetActive(!string.IsNullOrEmpty(_coinInfo.Contents));
            // The localized price text holds an @s placeholder, which is replaced by the price.
            _labelPrice.text = csGameManager.GetString("SH000005").Replace("@s", _coinInfo.Price.ToString());
            _spriteThumbnail.spriteName = GetThumbnailSpriteName(_coinInfo.CoinCnt);
            _spriteSale.gameObject.SetActive(_coinInfo.DiscountFlag);

            if (true == _coinInfo.DiscountFlag) {
                _labelContents.text += "\n" + csGameManager.GetString("SH000002");
            }
        }
    }

    public void Init(csCoinInfo info) {
        _coinInfo = info;
    }
}
