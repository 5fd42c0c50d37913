using UnityEngine;
using UnityEngine.EventSystems;

public class LevelReset : MonoBehaviour ,IPointerClickHandler{
    public void OnPointerClick(PointerEventData data) {

        // Reloads the scene that is currently loaded, by name, so every object in it starts over
        // from its initial state.
        Application.LoadLevelAsync(Application.loadedLevelName);
    }

	// Update is called once per frame
	void Update () {
	
	}
}
