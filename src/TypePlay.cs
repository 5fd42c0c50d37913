/// <summary>
/// The dog-house action chosen; it indexes PnItem.pnItems.
/// </summary>
public enum TypePlay {
	Eat,
	Play,
	Bath
}
