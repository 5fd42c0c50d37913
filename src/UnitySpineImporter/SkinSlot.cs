/*
 * Serializable skin slot whose attachment array is looked up by name through a dictionary built on
 * first access.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace UnitySpineImporter
{
	[Serializable]
	public class SkinSlot
	{
		public string name;
		public GameObject gameObject;
		public SkinSlotAttachment[] attachments;
		
		Dictionary<string, SkinSlotAttachment> _attachments;
		
		public SkinSlotAttachment this [string attachmentName] {
			get {
				if (_attachments == null)
					resetCache ();
				// A missing name throws KeyNotFoundException; containsAttachment can check first.
				return _attachments [attachmentName];
			}
		}
		
		/// <summary>
		/// Rebuilds the name map from attachments and must be called again after the array changes.
		/// Duplicate names make Dictionary.Add throw.
		/// </summary>
		public void resetCache ()
		{
			_attachments = new Dictionary<string, SkinSlotAttachment> ();	
			for (int i=0; i<attachments.Length; i++) {
				_attachments.Add (attachments [i].name, attachments [i]);
			}
		}
		
		public bool containsAttachment (string attachmentName)
		{
			if (_attachments == null)
				resetCache ();
			
			return _attachments.ContainsKey (attachmentName);
		}
	}
}
