/// <summary>
/// True only when a manager exists and its status lists the sale id among HaveCoins.
/// </summary>
public class csRecommandCoinMoneyPopup : csPopupComponentBase {
    public static bool IsHaveRecommandCoin(csGameManager gm, string saleId) {
        return null != gm && gm.GameInfo.StatusInfo.HaveCoins.Contains(saleId);
    }
}
