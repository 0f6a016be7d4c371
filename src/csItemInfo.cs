/// <summary>
/// Record of one shop item from the server's list, fixed at construction. It holds the sale id,
/// name, contents, coin cost, discount flag, and a purchase status decoded from a one-letter code.
/// </summary>
public class csItemInfo {
    public enum ItemStatusTypes { No, Yes, Paid }

    private string _saleId;
    private string _name;
    private string _contents;
    private int _coin;
    private bool _discountFlag;
    /// <summary>
    /// The status is decoded once in the constructor, so readers compare the enum rather than the
    /// raw code.
    /// </summary>
    private ItemStatusTypes _itemStatus;

    public csItemInfo(string saleId, string itemId, string kind, string category, string name, string contents, int cnt, string thumbnail, int coin, bool discountFlag, string itemStatus, string identity) {
        _saleId = saleId;
        _name = name;
        _contents = contents;
        _coin = coin;
        _discountFlag = discountFlag;
        // "Y" and "P" are the server's codes for purchasable and paid; anything else reads as No.
        _itemStatus = (itemStatus == "Y") ? ItemStatusTypes.Yes : (itemStatus == "P") ? ItemStatusTypes.Paid : ItemStatusTypes.No;
    }

    public string SaleId {
        get { return _saleId; }
    }
    public string Name {
        get { return _name; }
    }
    public string Contents {
        get { return _contents; }
    }
    public int Coin {
        get { return _coin; }
    }
    public bool DiscountFlag {
        get { return _discountFlag; }
    }
    public ItemStatusTypes ItemStatus {
        get { return _itemStatus; }
    }
}
