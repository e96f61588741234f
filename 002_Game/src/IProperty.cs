/// <summary>
/// Contract for objects exposing one bool-returning Update method.
/// </summary>
public interface IProperty
{
	bool Update();		
}
