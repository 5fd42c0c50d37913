/// <summary>
/// What the dog's Update drives: walking to and from the bowl, running for a ball, or nothing.
/// </summary>
public enum StateDog {
	Eat,
	Play,
	Else
}
