using UnityEngine;

/// <summary>
/// Empty behaviour; no logic runs in Start or Update.
/// </summary>
public class Tree : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}

	// Update is called once per frame
	void Update () {
	}
}
