/// <summary>
/// Sprite holder contract: a settable sprite plus a MakePixelPerfect call.
/// </summary>
public interface IUISprite
{
    ISprite ISprite { get; set; }
    void MakePixelPerfect();        
}
