/*
 * Loading screen that starts loading scene index 2 in the background but holds activation until
 * three seconds have passed, filling the loading image over that time.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Loading : MonoBehaviour {
	private static readonly float TIME_LOADING = 3f;
	public Image loading;
	// Use this for initialization
	void Start () {
		StartCoroutine (LoadSynSence(2,TIME_LOADING));
	}

	IEnumerator LoadSynSence(int sence,float timeLoad)
	{

		yield return new WaitForSeconds(0.2f);

		AsyncOperation async = Application.LoadLevelAsync (sence);
		async.allowSceneActivation = false;
		float timeStart = Time.time;
		float timeCurrent = 0f;
		while(timeCurrent < timeLoad)
		{
			timeCurrent = Time.time-timeStart;
			// For example, 1.5 s into a 3 s load gives a fill of 0.5. The last pass can compute
			// slightly above 1, which the image's fill amount clamps.
			float percent = timeCurrent/timeLoad;
			loading.fillAmount = percent;
			yield return new WaitForSeconds(0.01f);
		}
		async.allowSceneActivation = true;
	}
}
