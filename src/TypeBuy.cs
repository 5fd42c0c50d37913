/// <summary>
/// Shop sections; the names form the PlayerPrefs keys of bought items and the values index
/// SellController.pnBuy.
/// </summary>
public enum TypeBuy {
	Pot,
	Seeds,
	Dog
}
