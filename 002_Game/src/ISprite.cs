/// <summary>
/// Contract for a sprite whose only member is a settable name.
/// </summary>
public interface ISprite
{
	string name { get; set; }
}
