/*
 * Hides its own GameObject on the first frame its ParticleSystem, fetched in Start, stops playing.
 */
using UnityEngine;

public class AutoDisableParticleSystem : MonoBehaviour {

    private ParticleSystem _particleSystem;

	public void Start () {
        _particleSystem = GetComponent<ParticleSystem>();
    }
	
    public void Update () {
        if (_particleSystem.isPlaying) return; 
        gameObject.SetActive(false);
    }
}
