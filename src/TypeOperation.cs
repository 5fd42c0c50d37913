/// <summary>
/// The action running in the dog house; Nothing leaves the action buttons free.
/// </summary>
public enum TypeOperation {
	Nothing,
	Eat,
	Play,
	Bath
}
