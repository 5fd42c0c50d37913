namespace CurveExtended
{
	/// <summary>
	/// The 2-bit tangent modes that KeyframeUtil packs into a Keyframe's m_TangentMode.
	/// </summary>
	public enum TangentMode
	{
		Editable = 0,
		Smooth = 1,
		Linear = 2,
		Stepped = 3
	}
}
