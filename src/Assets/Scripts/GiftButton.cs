/// <summary>
/// Two states of the gift button: opening and closing.
/// </summary>
public enum GiftButton
{
	opening,
	closing
}
