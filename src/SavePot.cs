/*
 * Holds the saved game state, a DataGame with its list of pot records, loaded from the JSON string
 * under the dataGame PlayerPrefs key when the component wakes. AddPot appends an idle pot record
 * and rewrites the whole JSON at once. Changes made through the object returned by GetDataGame are
 * stored only when SaveGame is called.
 */
using UnityEngine;
using LitJson;
using System;
using System.Collections.Generic;

public class SavePot : MonoBehaviour {
	private DataGame dataGame;
	// Use this for initialization
	void Awake () {
		string data = PlayerPrefs.GetString ("dataGame");
		dataGame = ParseJson (data);
	}

	public DataGame ParseJson(string data)
	{
		List<DataTree> dataTrees = new List<DataTree> ();

		// Expects an object with dataTrees, levelGame, exp and timeExitGame. Each number is parsed
		// from its string form, so values stored either as JSON numbers or as numeric strings are
		// read.
		JsonData jsonData = JsonMapper.ToObject (data);
		JsonData jsonDataTree = jsonData ["dataTrees"];
		for (int i=0; i<jsonDataTree.Count; i++) {
			dataTrees.Add(new DataTree(int.Parse(jsonDataTree [i] ["idPot"].ToString()),
			                           int.Parse(jsonDataTree [i] ["typePot"].ToString()),
			                           int.Parse(jsonDataTree [i] ["timePast"].ToString()),
			                           int.Parse(jsonDataTree [i] ["timeScale"].ToString()),
			                           (TypeTree)(int.Parse(jsonDataTree [i] ["typeTree"].ToString()))));
		}

		int _levelGame = int.Parse (jsonData ["levelGame"].ToString ());
		int _exp = int.Parse (jsonData ["exp"].ToString ());

		DataGame dataInfo = new DataGame (
			dataTrees,
			Convert.ToDateTime(jsonData ["timeExitGame"].ToString(), System.Globalization.CultureInfo.InvariantCulture),
			_levelGame,
			_exp
			);
		return dataInfo;
	}
	public void AddPot(int idPot)
	{
		// A new record has idPot 0, the bought index as typePot, no elapsed time, a time scale of
		// 1 and an idle tree.
		DataTree data = new DataTree (0, idPot, 0, 1, TypeTree.Idle);
		dataGame.dataTrees.Add (data);
		PlayerPrefs.SetString ("dataGame", JsonMapper.ToJson (dataGame));
	}

	public DataGame GetDataGame()
	{
		return dataGame;
	}
		public void SaveGame()
	{
		PlayerPrefs.SetString ("dataGame", JsonMapper.ToJson (dataGame));
	}


}
