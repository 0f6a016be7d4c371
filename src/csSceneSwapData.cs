/// <summary>
/// Empty data type passed along with a scene change.
/// </summary>
public class csSceneSwapData {
}
