/// <summary>
/// The eight neighbour directions of a map tile. StageSystem walks all eight by casting 0 to 7,
/// so there are exactly eight values.
/// </summary>
public enum Direction
{
	North,
	East,
	South,
	West,
	NorthEast,
	SouthEast,
	SouthWest,
	NorthWest
}
