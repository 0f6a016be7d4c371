// Stand-in for the app store's billing: every purchase answers unpaid. Only a test's own call may set
// Paid.
public static class Billing {
    public static bool Paid { get; set; }

    public static bool Purchase(string productId, int price) {
        return Paid;
    }
}
