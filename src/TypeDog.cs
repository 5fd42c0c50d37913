/// <summary>
/// The four dogs; the value indexes the dog prefabs and the "Dog" + index keys.
/// </summary>
public enum TypeDog {
	Dog1,
	Dog2,
	Dog3,
	Dog4
}
