/*
 * Serializable holder for an attachment GameObject and its sprite renderers. The name-keyed map is
 * built from innerSprites on first read and is never rebuilt, so later changes to the array do not
 * show up. Repeated renderer names throw on that first read.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
namespace UnitySpineImporter
{
	[Serializable]
	public class SkinSlotGO
	{
		public GameObject attachmentGO;
		public SpriteRenderer[] innerSprites;
		
		private Dictionary<string,SpriteRenderer> _spriteByName;
		
		public Dictionary<string, SpriteRenderer> spriteByName {
			get {
				if (_spriteByName == null) {
					_spriteByName = new Dictionary<string, SpriteRenderer> ();
					for (int i=0; i<innerSprites.Length; i++) {
						_spriteByName.Add (innerSprites [i].name, innerSprites [i]);
					}
				}
				return _spriteByName;
			}
		}	
	}
}
