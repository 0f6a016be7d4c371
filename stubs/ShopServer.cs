// Stand-in for the game's API server: the two shop requests, served on 127.0.0.1 at a free port from
// a data file (my_coin and items). The balance starts from the file and stays in memory.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json.Nodes;
using System.Web;

public class ShopServer : IDisposable {
    private readonly HttpListener _listener = new HttpListener();
    private readonly string _dataFile;
    private int _myCoin;

    public string Url { get; }
    public int MyCoin { get { return _myCoin; } }

    public ShopServer(string dataFile) {
        _dataFile = dataFile;
        try {
            _myCoin = (int)read()["my_coin"];
        } catch (Exception) {
        }
        TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        Url = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        _listener.Prefixes.Add(Url + "/");
        _listener.Start();
        _listener.BeginGetContext(serve, null);
    }

    private JsonNode read() {
        return JsonNode.Parse(File.ReadAllText(_dataFile));
    }

    private void serve(IAsyncResult ar) {
        HttpListenerContext ctx;
        try {
            ctx = _listener.EndGetContext(ar);
            _listener.BeginGetContext(serve, null);
        } catch (Exception) {
            return;
        }
        int status = 200;
        JsonObject body;
        try {
            string form = new StreamReader(ctx.Request.InputStream).ReadToEnd();
            body = answer(ctx.Request.Url.AbsolutePath.Trim('/'), HttpUtility.ParseQueryString(form), ref status);
        } catch (Exception e) {
            status = 500;
            body = result(1, "ショップデータを読み込めません: " + e.Message);
        }
        byte[] bytes = Encoding.UTF8.GetBytes(body.ToJsonString());
        ctx.Response.StatusCode = status;
        ctx.Response.ContentType = "application/json";
        ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
        ctx.Response.Close();
    }

    private JsonObject answer(string path, System.Collections.Specialized.NameValueCollection form, ref int status) {
        switch (path) {
            case "ShopGetCoinAndGeneralItemList": {
                JsonArray items = read()["items"].AsArray();
                JsonObject ok = result(0, string.Empty);
                ok["res_data"] = new JsonObject { ["items_cnt"] = items.Count, ["items"] = items.DeepClone() };
                return ok;
            }
            case "ShopBuyPackageItem": {
                JsonNode item = read()["items"].AsArray().FirstOrDefault(i => i["coin_id"].ToString() == form["sale_id"]);
                if (null == item) {
                    return result(1, "商品がありません: " + form["sale_id"]);
                }
                int use = (int)item["coin"] * int.Parse(form["cnt"]);
                lock (this) {
                    if (_myCoin < use) {
                        return result(1, "ジェムが足りません");
                    }
                    _myCoin -= use;
                    JsonObject ok = result(0, string.Empty);
                    ok["res_data"] = new JsonObject { ["my_coin"] = _myCoin, ["use_coin"] = use, ["sale_id"] = form["sale_id"] };
                    return ok;
                }
            }
        }
        status = 404;
        return result(1, "不明なリクエスト: " + path);
    }

    private static JsonObject result(int code, string message) {
        return new JsonObject { ["res_code"] = code, ["res_message"] = message };
    }

    public void Dispose() {
        _listener.Close();
    }
}
