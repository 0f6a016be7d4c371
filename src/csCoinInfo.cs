/// <summary>
/// Read-only record of one gem pack for sale, holding name, contents text, price, coin count and
/// discount flag, all fixed by the constructor. Note that the constructor takes price before coin
/// count.
/// </summary>
public class csCoinInfo {
    private string _name;
    private string _contents;
    private int _price;
    private int _coinCnt;
    private bool _discountFlag;

    public csCoinInfo(string name, string contents, int price, int coinCnt, bool discountFlag) {
        _name = name;
        _contents = contents;
        _price = price;
        _coinCnt = coinCnt;
        _discountFlag = discountFlag;
    }

    public string Name {
        get { return _name; }
    }
    public string Contents {
        get { return _contents; }
    }
    public int Price {
        get { return _price; }
    }
    public int CoinCnt {
        get { return _coinCnt; }
    }
    public bool DiscountFlag {
        get { return _discountFlag; }
    }
}
