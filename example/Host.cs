// The host: does the engine's part. Builds the shop scene against the game server stand-in, then
// takes taps from standard input, one command a line, and plays frames after each until only timed
// waits are left.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Host {
    private const string kCOMMANDS = "commands: show | click NAME | send NAME METHOD [ARG] | item NAME ROW | gem NAME COINS PRICE Y|N [CONTENTS...] | wait SECONDS";

    public static void Main(string[] args) {
        // The data file defaults to stubs/shop.json; disposing the server once input ends closes
        // its listener.
        using (Start(args.Length > 0 ? args[0] : "stubs/shop.json")) {
            string line;
            // Reads until standard input ends, when ReadLine gives null; each line is one command.
            while (null != (line = Console.ReadLine())) {
                Run(line);
            }
        }
    }

    /// <summary>
    /// Starts the server on the data file and builds the scene: GameManager, then MainRoot holding
    /// Shop. The balance is the server's, as a login would set it.
    /// </summary>
    public static ShopServer Start(string dataFile) {
        ShopServer server = new ShopServer(dataFile);
        GameObject gm = new GameObject("GameManager") { tag = AppConfig.TAG_GAMEMANAGER };
        gm.AddComponent<csGameManager>().GameInfo.StatusInfo.Coin = server.MyCoin;
        gm.AddComponent<csNetManager>().ServerUrl = server.Url;
        gm.AddComponent<csBuyCoin>();
        GameObject root = new GameObject("MainRoot") { tag = AppConfig.TAG_MAINROOT };
        GameObject shop = new GameObject("Shop");
        shop.transform.parent = root.transform;
        shop.AddComponent<csShop>();
        // Settling before returning lets Start run on the new scripts, and lets any request they
        // begin come back, before the first command is read; timed waits stay pending until a wait
        // command passes game time.
        Engine.Settle();
        return server;
    }

    public static void Run(string line) {
        // RemoveEmptyEntries lets several spaces separate words. A blank line gives no words, so
        // FirstOrDefault is null and the usage text is printed.
        string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        try {
            // A missing word throws IndexOutOfRangeException and a bad number throws
            // FormatException; both land in the catch below.
            switch (w.FirstOrDefault()) {
                case "show":
                    show(AppConfig.MAINROOT().transform, 0);
                    break;
                case "click":
                    // SendMessage reaches every script on the object, and Find may return an
                    // inactive object, such as one on a tab that is not shown.
                    Find(w[1]).SendMessage("OnClick");
                    break;
                case "send":
                    // ARG stays a string here; the engine's SendMessage converts it to the
                    // method's one parameter type, and without ARG a method with no parameters is
                    // called.
                    Find(w[1]).SendMessage(w[2], w.Length > 3 ? w[3] : null);
                    break;
                case "item":
                    // Passes the ItemInfo of the list item named ROW to the Init method of NAME;
                    // if either name has no object, Find throws.
                    Find(w[1]).SendMessage("Init", Find(w[2]).GetComponent<csShopItemListItem>().ItemInfo);
                    break;
                case "gem":
                    // Word order differs from the constructor: COINS (w[2]) becomes coinCnt and
                    // PRICE (w[3]) becomes price, and every word after Y|N is joined back with
                    // spaces as contents. For "gem G1 100 1200 Y big pack" the name is G1, with
                    // 100 coins, price 1200, discount on and contents "big pack"; any flag other
                    // than Y is false.
                    csCoinInfo info = new csCoinInfo(w[1], string.Join(" ", w.Skip(5)), int.Parse(w[3]), int.Parse(w[2]), w[4] == "Y");
                    // The item is built under Shop, and its callback only logs the pack name.
                    csShopGemListItem.GetItem(Find("Shop"), info, delegate () { Debug.Log("tapped " + info.Name); });
                    break;
                case "wait":
                    // Invariant culture makes "0.5" parse the same on every locale. One frame
                    // passes that much game time, so timed waits that have run out resume.
                    Engine.Frame(float.Parse(w[1], CultureInfo.InvariantCulture));
                    break;
                default:
                    Console.WriteLine(kCOMMANDS);
                    break;
            }
        } catch (Exception e) {
            // Any failure is reported, and the loop goes on to the next line.
            Console.WriteLine(e.Message + "\n" + kCOMMANDS);
        }
        // Runs even after a failed command, so whatever a command started finishes before the next
        // line is read.
        Engine.Settle();
    }

    /// <summary>
    /// The newest active object of that name, else an inactive one under MainRoot (a tab not shown).
    /// </summary>
    public static GameObject Find(string name) {
        // Active objects win; the walk under MainRoot runs only when no active object has the
        // name.
        GameObject go = GameObject.Find(name) ?? findInactive(AppConfig.MAINROOT().transform, name);
        if (null == go) {
            throw new ArgumentException("no object named " + name);
        }
        return go;
    }

    private static GameObject findInactive(Transform t, string name) {
        // Walks the last child first and searches each child's whole subtree before its earlier
        // siblings, so later branches win over earlier ones.
        for (int i = t.childCount - 1; i >= 0; --i) {
            GameObject go = (t.GetChild(i).name == name) ? t.GetChild(i).gameObject : findInactive(t.GetChild(i), name);
            if (null != go) {
                return go;
            }
        }
        return null;
    }

    private static void show(Transform t, int depth) {
        // Two spaces of indent per depth, then the name and the details of any UI parts on the
        // object.
        string line = new string(' ', depth * 2) + t.name;
        UILabel label = t.GetComponent<UILabel>();
        UISprite sprite = t.GetComponent<UISprite>();
        UITexture texture = t.GetComponent<UITexture>();
        UIButton button = t.GetComponent<UIButton>();
        if (null != label) {
            // Newlines are shown as \n so each object stays on one output line.
            line += " \"" + label.text.Replace("\n", "\\n") + "\"";
        }
        if (null != sprite) {
            line += " sprite=" + sprite.spriteName;
        }
        if (null != texture) {
            line += " texture=" + (null == texture.mainTexture ? "none" : texture.mainTexture.width + "x" + texture.mainTexture.height);
        }
        if (null != button) {
            line += button.enabled ? " button" : " button(disabled)";
        }
        Console.WriteLine(line);
        for (int i = 0; i < t.childCount; ++i) {
            // Children that are inactive themselves are skipped along with their subtrees, so
            // hidden tabs are left out; the root is always printed.
            if (t.GetChild(i).gameObject.activeSelf) {
                show(t.GetChild(i), depth + 1);
            }
        }
    }
}
