/// <summary>
/// Two kinds of dynamite; their values index the bomb prefabs.
/// </summary>
public enum BombID
{
	Standart,
	Super
}
