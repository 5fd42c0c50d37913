/*
 * Serializable data for one attachment in a skin slot: its name, GameObject, sprite renderer and
 * path string.
 */
using System;
using UnityEngine;

namespace UnitySpineImporter
{
	[Serializable]
	public class SkinSlotAttachment
	{
		public string name;
		public GameObject gameObject;
		public SpriteRenderer sprite;
		public string ObPath;
	}
}
