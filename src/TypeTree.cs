/// <summary>
/// The six flower kinds, then Idle for an empty pot.
/// </summary>
public enum TypeTree {
	Rose,
	Tulip,
	Daisy,
	Sunflower,
	Lily,
	Orchid,
	Idle
}
