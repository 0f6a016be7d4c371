using System.Collections.Generic;

/// <summary>
/// The player's gem balance and the sale ids of the coins the player holds.
/// </summary>
public class csStatusInfo {
    public int Coin = 0;
    private List<string> _haveCoins = new List<string>();

    public List<string> HaveCoins {
        get { return _haveCoins; }
    }
}
