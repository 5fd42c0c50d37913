namespace UnitySpineImporter
{
	/// <summary>
	/// The kind of a Spine attachment.
	/// </summary>
	public enum AttachmentType
	{
		Region,
		RegionSequence,
		BoundingBox,
		Mesh,
		SkinnedMesh
	}
}
