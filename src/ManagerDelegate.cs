/*
 * Static delegate slots let scene objects call each other without direct references: one component
 * assigns or adds a handler, and another invokes it.
 */
using UnityEngine;

/// <summary>
/// Invoking a slot that is still null throws, so a handler must be registered before the first
/// call.
/// </summary>
public class ManagerDelegate {
	public delegate void ChangePot( Sprite front, Sprite behind );
	public static ChangePot changePot;
	public delegate void SetPotCurrent( int potCurrent );
	public static SetPotCurrent setPotCurrent;
	public delegate void DisableCanvas( bool isEnable );
	public static DisableCanvas disableCanvas;
	public delegate void ControlSlot( bool isActive );
	public static ControlSlot controlSlot;
	public delegate void ClosePopupPot( );
	public static ClosePopupPot closePopupPot;
	public delegate void IncreaseExp( int exp );
	public static IncreaseExp increaseExp;
	public delegate void IncreaseCoin( int coin );
	public static IncreaseCoin increaseCoin;
}
