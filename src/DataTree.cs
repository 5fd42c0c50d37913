/// <summary>
/// Plain record for one saved pot, built by SavePot from stored JSON or when a pot is bought, and
/// written back to JSON through its public fields.
/// </summary>
public class DataTree{
	public int idPot;
	public int typePot;
	public int timePast;
	public int timeScale;
	public TypeTree typeTree;
	public DataTree(int _idPot,int _typePot,int _timePast,int _timeScale,TypeTree _typeTree)
	{
		this.idPot = _idPot;
		this.typePot = _typePot;
		this.timePast = _timePast;
		this.timeScale = _timeScale;
		this.typeTree = _typeTree;
	}
}
