/*
 * Destroys its own GameObject whenever TriggerGuild is called on it.
 */
using UnityEngine;

public class Guild : MonoBehaviour {
	
	public void TriggerGuild() 
	{
		Destroy(gameObject);
	}
}
