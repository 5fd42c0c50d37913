/*
 * Saves the pots through LoadAndSave, then loads scene 4 with activation held for 0.3 s.
 * PnShop.typeBuy is therefore already Seeds when the shop scene starts.
 */
using UnityEngine;
using System.Collections;

public class Shop : MonoBehaviour {

	public void OnMouseDown()
	{
		GameObject.FindGameObjectWithTag("MainCamera").GetComponent<LoadAndSave>().SavePot();
		StartCoroutine (LoadSynSence(4));
		PnShop.typeBuy = TypeBuy.Seeds;
	}

	IEnumerator LoadSynSence(int sence)
	{
		AsyncOperation async = Application.LoadLevelAsync (sence);
		async.allowSceneActivation = false;
		yield return new WaitForSeconds (0.3f);
		async.allowSceneActivation = true;
	}

}
