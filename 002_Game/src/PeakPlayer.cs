/// <summary>
/// Plain holder of one ranked player's name, icon index, levels, country, table ID and fight point.
/// </summary>
public class PeakPlayer
{
    public string name;
    public string IconIndex;
    public int level;
    public int country;
    public int roleLevel;
    public int tableID;
    public long fightPoint;
}
