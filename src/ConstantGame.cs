/// <summary>
/// Experience needed to leave each level, indexed by the level counted from 0. There is one entry
/// per Award data file in Resources.
/// </summary>
public class ConstantGame {
	public static readonly int[] EXP_UP_LEVEL = { 10, 30, 60, 100, 150, 210, 280, 360, 450, 550 };
}
