using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class RuleTests {
    [Fact]
    public void ScreenSizeFollowsTheSceneState() {
        // With no GameManager in the scene, the size is the default 1136x640.
        Assert.Equal((1136f, 640f), (AppConfig.kSC_WIDTH, AppConfig.kSC_HEIGHT));
        GameObject obj = new GameObject("GameManager");
        csGameManager gm = obj.AddComponent<csGameManager>();
        try {
            gm.eSceneState = csGameManager.SceneState.STORY;
            Assert.Equal((960f, 640f), (AppConfig.kSC_WIDTH, AppConfig.kSC_HEIGHT));
            gm.eSceneState = csGameManager.SceneState.STORY_MAP;
            Assert.Equal((1136f, 640f), (AppConfig.kSC_WIDTH, AppConfig.kSC_HEIGHT));
        } finally {
            Object.Destroy(obj);
        }
        Assert.Null(AppConfig.GM());
    }

    [Fact]
    public void TextureCacheKeepsTheFirstAndAFullUnloadDropsAll() {
        DataManager cache = new DataManager();
        Texture first = new Texture2D(1, 1);
        cache.setDatas("a", first);
        // A second store under the same key keeps the first texture.
        cache.setDatas("a", new Texture2D(2, 2));
        Assert.Same(first, cache.getDatas("a"));
        Assert.False(cache.isData("b"));
        cache.Unload("a", false);
        Assert.False(cache.isData("a"));
        cache.setDatas("a", first);
        cache.Unload(null, true);
        Assert.Null(cache.getDatas("a"));
        Assert.True(cache.isData("b"));
    }

    [Fact]
    public void JsonPathsReadKeysIndexesAndNumbers() {
        JSONObject jso = new JSONObject("{\"res_code\":0,\"res_data\":{\"items\":[{\"coin_id\":101,\"name\":\"A\"}]}}");
        Assert.True(jsoUtil.jsoResultCheck(jso));
        // Paths mix keys and array indexes, and a number is read back as text. An index past the
        // end gives string.Empty, and a missing key gives 0.
        Assert.Equal("101", jsoUtil.jsoStringRead(jso, "res_data", "items", 0, "coin_id"));
        Assert.Equal("A", jsoUtil.jsoStringRead(jso, "res_data", "items", 0, "name"));
        Assert.Equal(101, jsoUtil.jsoIntRead(jso, "res_data", "items", 0, "coin_id"));
        Assert.Equal(string.Empty, jsoUtil.jsoStringRead(jso, "res_data", "items", 1, "name"));
        Assert.Equal(0, jsoUtil.jsoIntRead(jso, "res_data", "missing"));
        Assert.False(jsoUtil.jsoResultCheck(new JSONObject("{\"res_code\":1}")));
    }
}
