/*
 * DisableGo deactivates this component's own GameObject when called.
 */
using UnityEngine;

public class Number : MonoBehaviour 
{
	public void DisableGo() 
	{
		 gameObject.SetActive(false);
	}
}
