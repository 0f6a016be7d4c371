// Replacement for the JSONObject asset, over System.Text.Json: parses a text and reads its fields and
// items. Text that is not JSON gives an object with nothing in it, as the asset does.
using System.Text.Json;

public class JSONObject {
    private readonly JsonElement _element;

    public JSONObject(string text) {
        try {
            _element = JsonDocument.Parse(text).RootElement;
        } catch (JsonException) {
        }
    }

    private JSONObject(JsonElement element) {
        _element = element;
    }

    public JSONObject this[string key] {
        get { return _element.ValueKind == JsonValueKind.Object && _element.TryGetProperty(key, out JsonElement e) ? new JSONObject(e) : null; }
    }

    public JSONObject this[int index] {
        get { return _element.ValueKind == JsonValueKind.Array && 0 <= index && index < _element.GetArrayLength() ? new JSONObject(_element[index]) : null; }
    }

    public bool IsString { get { return _element.ValueKind == JsonValueKind.String; } }
    public bool IsNumber { get { return _element.ValueKind == JsonValueKind.Number; } }
    public string str { get { return IsString ? _element.GetString() : null; } }

    public override string ToString() {
        return _element.ValueKind == JsonValueKind.Undefined ? string.Empty : _element.GetRawText();
    }
}
