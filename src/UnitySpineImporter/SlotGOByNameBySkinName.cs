/*
 * Named dictionary types that map a skin name to a slot name to a SkinSlotGO.
 */
using System.Collections.Generic;
using UnityEngine;

namespace UnitySpineImporter
{
	public class SlotGOByName : Dictionary<string,SkinSlotGO>
	{
	}
	
	public class SlotGOByNameBySkinName : Dictionary<string, SlotGOByName>
	{
	}
}
