/*
 * Two-level lookup of attachment GameObjects, first by slot name and then by attachment name.
 */
using System.Collections.Generic;
using UnityEngine;

namespace UnitySpineImporter
{
	public class AttachmentGOByName : Dictionary<string,GameObject>
	{
	}
	
	public class AttachmentGOByNameBySlot : Dictionary<string, AttachmentGOByName>
	{
		/// <summary>
		/// Returns null instead of throwing when either the slot or the attachment name is absent.
		/// </summary>
		public GameObject tryGetValue (string slotName, string attachmentName)
		{
			if (ContainsKey (slotName) && this [slotName].ContainsKey (attachmentName))
				return this [slotName] [attachmentName];
			return null;
		}
		
		/// <summary>
		/// The slot's inner map is created on first use. Adding the same attachment name twice to
		/// one slot throws, as Dictionary.Add does.
		/// </summary>
		public void  add (string slotName, string attachmentName, GameObject attachmentGO)
		{
			if (ContainsKey (slotName)) {
				this [slotName].Add (attachmentName, attachmentGO);
			} else {
				AttachmentGOByName slot = new AttachmentGOByName ();
				slot.Add (attachmentName, attachmentGO);
				Add (slotName, slot);
			}
		}
	}
}
