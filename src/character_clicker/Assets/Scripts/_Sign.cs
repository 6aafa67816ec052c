/// <summary>
/// A sign on a bomb: plus, minus, or none, since _Destroy hides it.
/// </summary>
public enum _Sign
{
	_Plus,
	_Minus,
	_Destroy
}
