/*
 * Drives a Unity shop screen through a test host. Each test starts a ShopServer from a JSON data
 * file, then sends scripted commands through Host.Run ("send", "click", "item", "wait") and checks
 * UI components by object and child name. xUnit builds a fresh class instance for every test and
 * calls Dispose afterwards. Dispose tears down the tagged scene objects, the server and the
 * Billing.Paid flag. Tests therefore start from shop.json state and must not count on anything an
 * earlier test left behind.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class ShopTests : System.IDisposable {
    private ShopServer _server;

    /// <summary>
    /// Every test must call this first, because Dispose dereferences _server unconditionally.
    /// </summary>
    private void start(string dataFile = "shop.json") {
        _server = Host.Start(dataFile);
    }

    public void Dispose() {
        // Both tagged objects are destroyed so the next test's start builds its scene anew.
        Object.Destroy(GameObject.FindWithTag(AppConfig.TAG_MAINROOT));
        Object.Destroy(GameObject.FindWithTag(AppConfig.TAG_GAMEMANAGER));
        _server.Dispose();
        // Billing.Paid is read through the type, not an instance, so it is shared across tests and
        // must go back to false. UnpaidCoinIsNotHeld relies on that default.
        Billing.Paid = false;
    }

    /// <summary>
    /// Unity's parameterless GetComponentsInChildren skips inactive objects. Because FirstOrDefault
    /// yields null when no name matches, Assert.Null here means hidden or absent.
    /// </summary>
    private static T part<T>(string obj, string child) where T : Component {
        return Host.Find(obj).GetComponentsInChildren<T>().FirstOrDefault(c => c.name == child);
    }

    /// <summary>
    /// Throws NullReferenceException instead of failing an assertion when the label is not found.
    /// </summary>
    private static string text(string obj, string child) {
        return part<UILabel>(obj, child).text;
    }

    /// <summary>
    /// Returns row names in hierarchy order, or an empty array when the grid holds no rows.
    /// </summary>
    private static string[] rows() {
        return GameObject.Find("_grid").GetComponentsInChildren<csShopItemListItem>().Select(r => r.name).ToArray();
    }

    [Fact]
    public void GemTabListsTheServersItems() {
        start();
        Assert.Equal(new[] { "ItemItem0000", "ItemItem0001", "ItemItem0002" }, rows());
        Assert.Equal("ビギナーセット", text("ItemItem0000", "_labelName"));
        // The sale row gets "\nセール中" appended to its contents, while ItemItem0001 has no suffix
        // and no sale sprite.
        Assert.Equal("ジェム10個+ヒント3枚\nセール中", text("ItemItem0000", "_labelContents"));
        Assert.Equal("¥360", text("ItemItem0001", "_labelPrice"));
        Assert.Equal("ジェム30個+ヒント5枚", text("ItemItem0001", "_labelContents"));
        Assert.NotNull(part<UITexture>("ItemItem0001", "_textureThumbnail").mainTexture);
        Assert.Equal("img_shop_title", part<UISprite>("ItemItem0001", "_spriteTitleBG").spriteName);
        Assert.NotNull(part<UISprite>("ItemItem0001", "_spriteLock"));
        Assert.Null(part<UISprite>("ItemItem0001", "_spriteSale"));
    }

    [Fact]
    public void HeldCoinRowIsPaidWithoutLock() {
        start();
        // Adding coin id "102" to the held list and reselecting the tab rebuilds the rows.
        // ItemItem0001 becomes Paid and loses its lock, while ItemItem0000 keeps its lock.
        AppConfig.GM().GameInfo.StatusInfo.HaveCoins.Add("102");
        Host.Run("send Shop SelectTab Gem");
        Assert.Equal(csItemInfo.ItemStatusTypes.Paid, Host.Find("ItemItem0001").GetComponent<csShopItemListItem>().ItemInfo.ItemStatus);
        Assert.Null(part<UISprite>("ItemItem0001", "_spriteLock"));
        Assert.NotNull(part<UISprite>("ItemItem0000", "_spriteLock"));
    }

    [Fact]
    public void ListErrorShowsTheServersMessage() {
        // With a data file that does not exist, the list stays empty and an error popup appears;
        // OK removes it.
        start("missing.json");
        Assert.Empty(rows());
        Assert.StartsWith("ショップデータを読み込めません", text("Popup", "_labelMessage"));
        Host.Run("click _buttonOK");
        Assert.Null(GameObject.Find("Popup"));
    }

    [Fact]
    public void TabSwitchRemovesRowsAndReloadsOnce() {
        start();
        // Leaving the Gem tab clears its rows. Returning yields exactly three rows, not six, so
        // the reload happens once.
        Host.Run("send Shop SelectTab Package");
        Assert.Null(GameObject.Find("ItemItem0000"));
        Host.Run("send Shop SelectTab Gem");
        Assert.Equal(3, rows().Length);
    }

    [Fact]
    public void RowTapOpensTheItemPopup() {
        start();
        Host.Run("click ItemItem0001");
        Assert.Equal("¥360", text("ShopItemDetailPopup", "_labelPrice"));
        Assert.Equal("スタンダードセット", text("ShopItemDetailPopup", "_labelTitle"));
        Assert.Equal("ジェム30個+ヒント5枚", text("ShopItemDetailPopup", "_labelContents"));
        Assert.NotNull(part<UITexture>("ShopItemDetailPopup", "_textureThumbnail").mainTexture);
        Assert.Null(part<UILabel>("ShopItemDetailPopup", "_labelAlert"));
        Assert.Equal("購入する", text("ShopItemDetailPopup", "_labelBuyButtonTitle"));
        Assert.True(part<UIButton>("ShopItemDetailPopup", "_buttonBuy").enabled);
        Assert.Equal("bg_btn_pink", part<UISprite>("ShopItemDetailPopup", "_spriteBuyButtonBG").spriteName);
    }

    [Fact]
    public void HeldCoinPopupCannotBeBought() {
        start();
        AppConfig.GM().GameInfo.StatusInfo.HaveCoins.Add("102");
        Host.Run("send Shop SelectTab Gem");
        Host.Run("click ItemItem0001");
        Assert.Equal("購入済み", text("ShopItemDetailPopup", "_labelBuyButtonTitle"));
        Assert.False(part<UIButton>("ShopItemDetailPopup", "_buttonBuy").enabled);
        Assert.Equal("bg_btn_gray", part<UISprite>("ShopItemDetailPopup", "_spriteBuyButtonBG").spriteName);
    }

    [Fact]
    public void PaidCoinIsHeldAndMovesToTheStoryMap() {
        start();
        bool completed = false;
        // The handler is attached before the purchase so the completion event can be observed.
        AppConfig.GM().BuyCoin.evCompleteBuyPop += delegate () { completed = true; };
        Billing.Paid = true;
        Host.Run("click ItemItem0001");
        Host.Run("send ShopItemDetailPopup OnBuyCoin");
        Assert.Null(GameObject.Find("ShopItemDetailPopup"));
        Assert.True(completed);
        Assert.True(csRecommandCoinMoneyPopup.IsHaveRecommandCoin(AppConfig.GM(), "102"));
        // The state is still NONE at 1 second and STORY_MAP after another 0.5, so the scene change
        // lands between 1 and 1.5 seconds after buying.
        Host.Run("wait 1");
        Assert.Equal(csGameManager.SceneState.NONE, AppConfig.GM().eSceneState);
        Host.Run("wait 0.5");
        Assert.Equal(csGameManager.SceneState.STORY_MAP, AppConfig.GM().eSceneState);
        Assert.Equal("STORY_MAP", Application.loadedLevelName);
    }

    [Fact]
    public void UnpaidCoinIsNotHeld() {
        start();
        Host.Run("click ItemItem0001");
        Host.Run("send ShopItemDetailPopup OnBuyCoin");
        Assert.Null(GameObject.Find("ShopItemDetailPopup"));
        // Billing.Paid is false here, so the purchase adds no coin, yet the popup still closes.
        Assert.Empty(AppConfig.GM().GameInfo.StatusInfo.HaveCoins);
    }

    [Fact]
    public void DetailTabShowsTheItemAndBuysIt() {
        start();
        // The "item" command binds ItemItem0000 to the tab before the tab is shown.
        Host.Run("item _tabDetail ItemItem0000");
        Host.Run("send Shop SelectTab Detail");
        Assert.NotNull(part<UISprite>("_tabDetail", "_spriteSale"));
        Assert.Equal("ビギナーセット", text("_tabDetail", "_labelName"));
        // Unlike the list row, the detail tab shows contents without the sale suffix, but it does
        // show the sale sprite.
        Assert.Equal("ジェム10個+ヒント3枚", text("_tabDetail", "_labelContents"));
        Assert.Equal("1個(120)", text("_tabDetail", "_lblsBuy"));
        Billing.Paid = true;
        Host.Run("send _tabDetail OnBuy");
        Assert.Contains("101", AppConfig.GM().GameInfo.StatusInfo.HaveCoins);
    }

    [Fact]
    public void PackageTabBuysWithGems() {
        start();
        Host.Run("item _tabPackage ItemItem0000");
        Host.Run("send Shop SelectTab Package");
        Assert.Equal("very otoku", text("_tabPackage", "_labelSpecialContents"));
        Assert.Equal("1個(120)", text("_tabPackage", "_lblBuy"));
        Host.Run("send _tabPackage OnBuy");
        Assert.Equal("ビギナーセットを購入します[ff0000]ジェム500→380消費", text("Popup", "_labelMessage"));
        Assert.Equal("戻る", text("Popup", "_labelNo"));
        Host.Run("click _buttonYes");
        Assert.Equal("購入しました\nビギナーセット", text("Popup", "_labelMessage"));
        Assert.Equal(380, _server.MyCoin);
    }

    [Fact]
    public void PackageTabWithTooFewGemsOffersTheGemTab() {
        // The copy differs only in my_coin, 50 instead of 500. If the exact text "\"my_coin\":
        // 500" is not found, Replace leaves the file unchanged.
        File.WriteAllText("poor.json", File.ReadAllText("shop.json").Replace("\"my_coin\": 500", "\"my_coin\": 50"));
        start("poor.json");
        Host.Run("item _tabPackage ItemItem0000");
        Host.Run("send Shop SelectTab Package");
        Host.Run("send _tabPackage OnBuy");
        // 50 gems cannot cover the 120 price, so the popup reports the balance instead of
        // confirming.
        Assert.Equal("ジェムがありません\n現在保有50G", text("Popup", "_labelMessage"));
        Host.Run("click _buttonYes");
        // Yes opens the Gem tab with its three rows and spends nothing, so the balance stays 50.
        Assert.Equal(3, rows().Length);
        Assert.Equal(50, _server.MyCoin);
    }

    [Fact]
    public void GemRowShowsThePackAndRunsItsCallback() {
        start();
        bool tapped = false;
        // With this info, 12 selects sprite img_shop_gem4 and true shows the sale sprite and
        // suffix. The delegate runs when the row is clicked.
        csShopGemListItem.GetItem(Host.Find("Shop"), new csCoinInfo("Gem10", "10個+2個", 480, 12, true), delegate () { tapped = true; });
        Host.Run("click ShopGemListItem");
        Assert.True(tapped);
        Assert.Equal("Gem10", text("ShopGemListItem", "_labelName"));
        Assert.Equal("10個+2個\nセール中", text("ShopGemListItem", "_labelContents"));
        Assert.Equal("¥480", text("ShopGemListItem", "_labelPrice"));
        Assert.Equal("img_shop_gem4", part<UISprite>("ShopGemListItem", "_spriteThumbnail").spriteName);
        Assert.NotNull(part<UISprite>("ShopGemListItem", "_spriteSale"));
    }

    [Theory]
    [InlineData(0, "img_shop_gem1")]
    [InlineData(3, "img_shop_gem2")]
    [InlineData(50, "img_shop_gem6")]
    public void GemTierStartsAtItsThreshold(int coins, string sprite) {
        start();
        csShopGemListItem.GetItem(Host.Find("Shop"), new csCoinInfo("Gem", string.Empty, 120, coins, false), null);
        Engine.Settle();
        Assert.Equal(sprite, part<UISprite>("ShopGemListItem", "_spriteThumbnail").spriteName);
        Assert.Null(part<UISprite>("ShopGemListItem", "_objContents"));
    }
}
