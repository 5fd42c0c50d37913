/*
 * Loads the text resource named "Award" followed by the current level, so level 2 reads Award2. It
 * parses the resource with LitJson and turns its "award" array into a Level.
 */
using UnityEngine;
using UnityEngine.UI;
using LitJson;

public class ReadJsonLevel {
	public static Level Read() {
		TextAsset txtAsset = Resources.Load( "Award" + CanvasController.levelCurrent ) as TextAsset;
		string script = txtAsset.text;
		JsonData json_data = JsonMapper.ToObject( script );
		int[] award = GetItemHelp( json_data["award" ] );
		return new Level( award );
	}

	private static int[] GetItemHelp( JsonData jsondata ) {
		int[] data = new int[jsondata.Count];
		for ( int i = 0; i < jsondata.Count; i++ ) {
			// Each element is parsed from its text form, so a non-integer value throws.
			data[i] = int.Parse( jsondata[i].ToString() );
		}
		return data;
	}
}
