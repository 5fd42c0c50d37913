/*
 * Holds one level's award integers, as parsed by ReadJsonLevel.
 */
using UnityEngine;

public class Level {
	public int[] lsAward;
	public Level( int[] _lsAward ) {
		lsAward = _lsAward;
	}
}
