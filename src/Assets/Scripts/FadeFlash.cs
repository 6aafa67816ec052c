/// <summary>
/// Three states of a fade: in, stopped and out.
/// </summary>
public enum FadeFlash
{
	IN,
	STOP,
	OUT
}
