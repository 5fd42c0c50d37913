/*
 * Serializable record tying an attachment name and AttachmentType to the GameObject created for
 * it.
 */
using System;
using UnityEngine;

namespace UnitySpineImporter
{
	[Serializable]
	public class Attachment
	{
		public string name;
		public AttachmentType type;
		public GameObject gameObject;
	
		public Attachment(string name, AttachmentType type, GameObject gameObject)
		{
			this.name = name;
			this.type = type;
			this.gameObject = gameObject;
		}
	}
}
