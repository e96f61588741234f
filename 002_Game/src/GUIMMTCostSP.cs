/// <summary>
/// 号召令. Only the stronghold count that the PvE battle result compares with is used.
/// </summary>
public class GUIMMTCostSP
{
    public enum ESPNum
    {
        E5JihuagonleShili = 5,
    }
}
