/// <summary>
/// States of the screen engine: none, moving or zooming.
/// </summary>
public enum StateScreenEngine
{
	_null,
	Moving,
	Zooming
}
