/// <summary>
/// Stages of a level's bombing, where PlacingBombs and WaitForPlayer are one value.
/// </summary>
public enum ProcessBomb
{
	PlacingBombs,
	WaitForPlayer = PlacingBombs,
	WaitForExplode,
	Destroying,
	Waiting3sec,
	Finish
}
