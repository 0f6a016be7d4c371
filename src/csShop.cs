using UnityEngine;

/// <summary>
/// Shop page: opens one tab at a time, starting with the Gem tab.
/// </summary>
public class csShop : MonoBehaviour {
    public enum ShopPageTab { Gem, Detail, Package }

    [SerializeField] private csShopItem _tabGem = null;
    [SerializeField] private csShopItemDetail _tabDetail = null;
    [SerializeField] private csShopItemPackage _tabPackage = null;
    private csShopTabBase _tabCurrent = null;

    private void Start() {
        SelectTab(ShopPageTab.Gem);
    }

    /// <summary>
    /// Removes what the current tab shows, then shows and reloads the selected one.
    /// </summary>
    public void SelectTab(ShopPageTab tab) {
        csShopTabBase[] tabs = new csShopTabBase[] { _tabGem, _tabDetail, _tabPackage };
        if (null != _tabCurrent) {
            _tabCurrent.Remove();
        }
        for (int i = 0; i < tabs.Length; ++i) {
            tabs[i].gameObject.SetActive(i == (int)tab);
        }
        _tabCurrent = tabs[(int)tab];
        _tabCurrent.Reload();
    }

    public void BuyItem(csItemInfo info) {
        AppConfig.GM().BuyCoin.buyCoin(info.Coin, csAssistFunc.ToInt(info.SaleId));
    }
}
