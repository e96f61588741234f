using Game.Base;

/// <summary>
/// The game's hold on the 2D layer. The TD objects are advanced by the screens that own them
/// (each updates its effects, and the battle screens CObjectManager, once per frame), so it has
/// no work of its own per frame; on teardown it drops the battle objects still kept.
/// </summary>
public class TDManager
{
    public void Initialize()
    {
    }

    public void Update()
    {
    }

    public void Destroy()
    {
        Singleton<CObjectManager>.GetInstance().Clear();
    }
}
