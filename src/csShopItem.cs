/*
 * Shows the shop tab's list of purchasable items and handles buying from it. Reload asks the
 * server for the coin and general item list, and receiveData passes the reply to parsingListMoney.
 * That method creates one row per item under the grid and wires each row to OnSelectedItem.
 * Selecting a row opens a detail popup, whose buy event calls the coin purchase manager. When that
 * manager reports a completed purchase, locked rows whose id is now owned play an unlock
 * animation, and the scene then moves to the story map. Remove destroys the created rows, so a
 * later Reload starts from an empty grid.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class csShopItem : csShopTabBase {
    [SerializeField] protected UIScrollView _scroll = null;
    [SerializeField] protected UIGrid _grid = null;

    /// <summary>
    /// Subscribes to the purchase-complete event after base setup. OnDestroy removes the same
    /// handler, so a destroyed tab is not called back.
    /// </summary>
    protected override void Start() {
        base.Start();
        GM.BuyCoin.evCompleteBuyPop += evBuyedCoin;
    }

    void OnDestroy() {
        GM.BuyCoin.evCompleteBuyPop -= evBuyedCoin;
    }

    /// <summary>
    /// GameObject.Destroy takes effect at the end of the frame, so the destroyed rows still exist
    /// until then.
    /// </summary>
    public override void Remove() {
        base.Remove();
        csShopListItemBase[] items = _grid.GetComponentsInChildren<csShopListItemBase>();
        foreach (csShopListItemBase item in items) {
            GameObject.Destroy(item.gameObject);
        }
    }

    public override void Reload() {
        // Returns without sending a request while the game manager is missing, since the request
        // goes through it.
        if (null == GM) {
            return;
        }
        sendGetGeneralItemList();
    }

    /// <summary>
    /// Click handler that parsingListMoney wires to each row. UIButton.current identifies the
    /// pressed button, and that object must carry a csShopItemListItem.
    /// </summary>
    public void OnSelectedItem() {
        UIButton button = UIButton.current;
        csShopItemListItem item = button.gameObject.GetComponent<csShopItemListItem>();
        csItemInfo itemInfo = item.ItemInfo;

        csShopItemDetailPopup popup = csShopItemDetailPopup.showPopup(itemInfo);
        if (null == popup) {
            return;
        }
        // The buy handler reads the popup's own item info. It sends the coin value and the sale
        // id, converted to an integer, to the purchase manager, then closes the popup.
        popup.evShopItemDetailPopupBuy += delegate (csShopItemDetailPopup itemDetailPopup) {
            GM.BuyCoin.buyCoin(itemDetailPopup.ItemInfo.Coin, csAssistFunc.ToInt(itemDetailPopup.ItemInfo.SaleId));
            popup.OnClose();
        };
    }
    

    /// <summary>
    /// Runs after a coin purchase completes. Only rows whose status is No and whose sale id
    /// IsHaveRecommandCoin now reports as owned play the unlock animation. The scene change waits
    /// 1.5 seconds, so the animation runs before the story map loads.
    /// </summary>
    private void evBuyedCoin() {
        Transform[] transformList = _grid.GetChildList().ToArray();
        foreach (Transform t in transformList) {
            csShopItemListItem shopItem = t.GetComponent<csShopItemListItem>();
            if (null != shopItem) {
                if (shopItem.ItemInfo.ItemStatus == csItemInfo.ItemStatusTypes.No && true == csRecommandCoinMoneyPopup.IsHaveRecommandCoin(AppConfig.GM(), shopItem.ItemInfo.SaleId)) {
                    shopItem.startOpenLockAnimation();
                }
            }
        }
        StartCoroutine(delayMoveStoryMap());
    }

    IEnumerator delayMoveStoryMap() {
        yield return new WaitForSeconds(1.5f);
        GM.MoveScene(csGameManager.SceneState.STORY_MAP, new csSceneSwapData());
    }


    private void sendGetGeneralItemList() {
        // The request carries no key/value parameters. The reply goes to receiveData and errors go
        // to receiveErrorData.
        string[] keys = new string[] {};
        GM.NetMgr.SendPacket(keys, csNetManager.Url_Type.ShopGetCoinAndGeneralItemList, gameObject, receiveData, receiveErrorData);
    }
    /// <summary>
    /// Returns false only for a null or empty reply. Any other reply returns true, even when the
    /// result check fails, in which case nothing is parsed.
    /// </summary>
    private bool receiveData(csNetManager.Url_Type type, string jsonStr) {
        if (jsonStr == null || jsonStr.Equals(string.Empty)) {
            return false;
        }
        JSONObject jso = new JSONObject(jsonStr);
        if (jsoUtil.jsoResultCheck(jso)) {
            switch (type) {
                case csNetManager.Url_Type.ShopGetCoinAndGeneralItemList: parsingListMoney(jso); break;
            }
        }
        return true;
    }
    /// <summary>
    /// Builds rows from entries that carry their own sale_id, item_id and item_status. After the
    /// loop it repositions the grid and resets the scroll view.
    /// </summary>
    private void parsingListDetect(JSONObject jso) {
        string kObjName = "Project/Money/Prefabs/Shop/ShopItemListItem";
        int count = jsoUtil.jsoIntRead(jso, "res_data", "items_cnt");
        for (int i = 0; i < count; ++i) {
            string sale_id = jsoUtil.jsoStringRead(jso, "res_data", "items", i, "sale_id");
            string item_id = jsoUtil.jsoStringRead(jso, "res_data", "items", i, "item_id");
            string kind = jsoUtil.jsoStringRead(jso, "res_data", "items", i, "kind");
            string category = jsoUtil.jsoStringRead(jso, "res_data", "items", i, "category");
            string name = jsoUtil.jsoStringRead(jso, "res_data", "items", i, "name");
            string conents = jsoUtil.jsoStringRead(jso, "res_data", "items", i, "contents");
            int cnt = jsoUtil.jsoIntRead(jso, "res_data", "items", i, "cnt");
            string thumbnail = jsoUtil.jsoStringRead(jso, "res_data", "items", i, "thumbnail");
            int coin = jsoUtil.jsoIntRead(jso, "res_data", "items", i, "coin");
            // discount_flag is true only for the exact string Y.
            bool discount_flag = jsoUtil.jsoStringRead(jso, "res_data", "items", i, "discount_flag").Equals("Y");
            string item_status = jsoUtil.jsoStringRead(jso, "res_data", "items", i, "item_status");
            string identity = jsoUtil.jsoStringRead(jso, "res_data", "items", i, "identity");

            csItemInfo info = new csItemInfo(sale_id, item_id, kind, category, name, conents, cnt, thumbnail, coin, discount_flag, item_status, identity);

            GameObject obj = csAssistFunc.LoadResObj(gameObject, kObjName);
            csShopItemListItem item = obj.GetComponent<csShopItemListItem>();
            item.gameObject.name = "ItemItem" + i.ToString("0000");
            item.Init(info);
            item.AddOnclick(OnSelectedItem);
            _grid.AddChild(item.gameObject.transform, false);
        }
        _grid.Reposition();
        if (null != _scroll) {
            _scroll.ResetPosition();
        }
    }
    /// <summary>
    /// Builds one row per entry of res_data.items, up to items_cnt. Each entry's coin_id is used as
    /// both the sale id and the item id. The status is not read from the reply: it is P when
    /// IsHaveRecommandCoin reports the coin id as owned, and Y otherwise.
    /// </summary>
    private void parsingListMoney(JSONObject jso) {
        string kObjName = "Project/Money/Prefabs/Shop/ShopItemListItem";
        int count = jsoUtil.jsoIntRead(jso, "res_data", "items_cnt");
        for (int i = 0; i < count; ++i) {
            string coin_id = jsoUtil.jsoStringRead(jso, "res_data", "items", i, "coin_id");
            string kind = jsoUtil.jsoStringRead(jso, "res_data", "items", i, "kind");
            string category = jsoUtil.jsoStringRead(jso, "res_data", "items", i, "category");
            string name = jsoUtil.jsoStringRead(jso, "res_data", "items", i, "name");
            string conents = jsoUtil.jsoStringRead(jso, "res_data", "items", i, "contents");
            int cnt = jsoUtil.jsoIntRead(jso, "res_data", "items", i, "cnt");
            string thumbnail = jsoUtil.jsoStringRead(jso, "res_data", "items", i, "thumbnail");
            int coin = jsoUtil.jsoIntRead(jso, "res_data", "items", i, "coin");
            bool discount_flag = jsoUtil.jsoStringRead(jso, "res_data", "items", i, "discount_flag").Equals("Y");
            string identity = jsoUtil.jsoStringRead(jso, "res_data", "items", i, "identity");
            bool haveCoin = csRecommandCoinMoneyPopup.IsHaveRecommandCoin(AppConfig.GM(), coin_id);
            string item_status = haveCoin ? "P" : "Y";

            csItemInfo info = new csItemInfo(coin_id, coin_id, kind, category, name, conents, cnt, thumbnail, coin, discount_flag, item_status, identity);

            GameObject obj = csAssistFunc.LoadResObj(gameObject, kObjName);
            csShopItemListItem item = obj.GetComponent<csShopItemListItem>();
            // Rows are named with a four-digit, zero-padded index; for example, index 7 gives
            // ItemItem0007. Up to index 9999, the names therefore sort alphabetically in index
            // order.
            item.gameObject.name = "ItemItem" + i.ToString("0000");
            item.Init(info);
            item.AddOnclick(OnSelectedItem);
            // AddChild is called with repositioning off, and the scroll view is reset once after
            // the loop.
            _grid.AddChild(item.gameObject.transform, false);
        }
        if (null != _scroll) {
            _scroll.ResetPosition();
        }
    }
    /// <summary>
    /// Builds rows the same way as parsingListMoney, except that each entry's status comes from its
    /// own item_status field. The grid is repositioned after the loop.
    /// </summary>
    private void parsingListThief(JSONObject jso) {
        string kObjName = "Project/Money/Prefabs/Shop/ShopItemListItem";
        int count = jsoUtil.jsoIntRead(jso, "res_data", "items_cnt");
        for (int i = 0; i < count; ++i) {
            string coin_id = jsoUtil.jsoStringRead(jso, "res_data", "items", i, "coin_id");
            string kind = jsoUtil.jsoStringRead(jso, "res_data", "items", i, "kind");
            string category = jsoUtil.jsoStringRead(jso, "res_data", "items", i, "category");
            string name = jsoUtil.jsoStringRead(jso, "res_data", "items", i, "name");
            string conents = jsoUtil.jsoStringRead(jso, "res_data", "items", i, "contents");
            int cnt = jsoUtil.jsoIntRead(jso, "res_data", "items", i, "cnt");
            string thumbnail = jsoUtil.jsoStringRead(jso, "res_data", "items", i, "thumbnail");
            int coin = jsoUtil.jsoIntRead(jso, "res_data", "items", i, "coin");
            bool discount_flag = jsoUtil.jsoStringRead(jso, "res_data", "items", i, "discount_flag").Equals("Y");
            string item_status = jsoUtil.jsoStringRead(jso, "res_data", "items", i, "item_status");
            string identity = jsoUtil.jsoStringRead(jso, "res_data", "items", i, "identity");

            csItemInfo info = new csItemInfo(coin_id, coin_id, kind, category, name, conents, cnt, thumbnail, coin, discount_flag, item_status, identity);

            GameObject obj = csAssistFunc.LoadResObj(gameObject, kObjName);
            csShopItemListItem item = obj.GetComponent<csShopItemListItem>();
            item.gameObject.name = "ItemItem" + i.ToString("0000");
            item.Init(info);
            item.AddOnclick(OnSelectedItem);
            _grid.AddChild(item.gameObject.transform, false);
        }
        _grid.Reposition();
        if (null != _scroll) {
            _scroll.ResetPosition();
        }
    }
    /// <summary>
    /// Shows the server's res_message in an OK popup. Returns false only when the error body is
    /// null or empty.
    /// </summary>
    private bool receiveErrorData(csNetManager.Url_Type type, string jsonStr) {
        if (string.IsNullOrEmpty(jsonStr)) {
            return false;
        }
        JSONObject jso = new JSONObject(jsonStr);
        string errMsg = jsoUtil.jsoStringRead(jso, "res_message");
        csPopup.showPopupOK(string.Empty, string.Empty, errMsg, null, string.Empty);
        return true;
    }
}
