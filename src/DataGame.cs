/*
 * Holds one saved game state: the tree records, the moment the player left, the game level and the
 * experience, each stored as passed to the constructor.
 */
using System;
using System.Collections;
using System.Collections.Generic;

public class DataGame {
	public IList<DataTree> dataTrees;
	public DateTime timeExitGame;
	public int levelGame, exp;
	public DataGame( IList<DataTree> _dataTrees, DateTime _timeExitGame, int _levelGame, int _exp ) {
		dataTrees = _dataTrees;
		timeExitGame = _timeExitGame;
		levelGame = _levelGame;
		exp = _exp;
	}
}
