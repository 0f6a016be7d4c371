/*
 * Shop tab that shows a single item. Init stores the item info. Reload writes the sale badge, name
 * and contents, and puts a buy label with the coin price on every buy label, doing nothing while
 * no info is set. OnBuy passes the stored info to the shop page's BuyItem.
 */
using UnityEngine;

public class csShopItemDetail : csShopTabBase {
    private csItemInfo _itemInfo = null;
    [SerializeField] private UISprite _spriteSale = null;
    [SerializeField] private UILabel _labelName = null;
    [SerializeField] private UILabel _labelContents = null;
    [SerializeField] private UITexture _textureThumbnail = null;
    [SerializeField] private UIScrollView _scroll = null;
    [SerializeField] private UIGrid _grid = null;
    [SerializeField] private UIButton[] _btnsBuy = null;
    [SerializeField] private UILabel[] _lblsBuy = null;

    protected override void Start() {
        base.Start();
    }

    public override void Reload() {
        if (null != _itemInfo) {
            _spriteSale.gameObject.SetActive(_itemInfo.DiscountFlag);
            _labelName.text = _itemInfo.Name;
            _labelContents.text = _itemInfo.Contents;
            for (int i = 0; i < _lblsBuy.Length; ++i) {
                _lblsBuy[i].text = "1個(" + _itemInfo.Coin + ")";
            }
        }
    }

    public void Init(csItemInfo info) {
        _itemInfo = info;
    }

    
    public void OnBuy() {
        ShopPage.BuyItem(_itemInfo);
    }
}
