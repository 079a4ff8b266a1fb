/// <summary>
/// Names are used as they stand in object names such as "RIMSPrice".
/// </summary>
public enum ItemType
{
	SPOILER,
	BUMPER,
	NEON,
	CARPAINT,
	RIMS
}
