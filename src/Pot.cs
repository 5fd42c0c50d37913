/*
 * Runs one plant pot's cycle. indexOperation 0 is an empty pot, where a click opens its popup and
 * makes it the target of changePot and closePopupPot. Planting a seed moves it to 1, growing,
 * where a click applies an armed helper or shows the countdown. Update advances timePast by
 * timeScale until the harvest time passes, and then a click harvests: it awards coin and exp
 * through delegates and returns the pot to empty. Init restores a saved pot from the same values
 * the getters expose.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.EventSystems;

public class Pot : MonoBehaviour {
	private Animator animPot;
	public SpriteRenderer spritePotFront, spritePotBehind;
	public Transform[] tranPosTreeDemo;
	public GameObject[] treeDemo;
	public GameObject preShop;
	private GameObject shop;
	public GameObject[] treePlants;
	private GameObject treePlant;
	public GameObject preEffectPrepareHarvest;
	private GameObject effectPrepareHarvest;
	public GameObject effectHarvest;
	public Transform tranPopup;
	public Sprite[] spriteTreeDemo;
	private int potCurrent;
	public List<GameObject> lsSeed;
	public GameObject seed;
	private GameObject effectSeed;
	private IEnumerator activeTree;
	private TypeTree typeTreePlant = TypeTree.Idle;
	/// <summary>
	/// Growth time in seconds for each tree type, indexed by (int)TypeTree and compared with
	/// timePast in Update.
	/// </summary>
	private readonly int[] TIME_HARVESTS = { 20, 60, 3600, 7200, 8500, 4800, 0 };
	/// <summary>
	/// 0 means an empty pot whose click opens the popup, and 1 means growing. TriggerDeleteSeed
	/// raises it, while harvest, ClosePot and ResetPot set it back to 0.
	/// </summary>
	private int indexOperation;
	public GameObject timer;
	public SpriteRenderer[] srTimer;
	public Sprite[] numbers;
	private int timeHarvest;
	private float timePast;
	private bool updateTimer;
	/// <summary>
	/// Growth speed multiplier: 1 normally, 2 or 4 while a fertilizer helper is applied.
	/// </summary>
	private float timeScale = 1f;
	private bool canHarvest;
	public Transform tranPositionChild;
	private IEnumerator ienumShowTimer;
	public GameObject[] helpers;
	public GameObject awardCoin, awardDiamond, awardExp, awardFlower;
	public SpriteRenderer sNumberCoin, sNumberDiamond, sNumberExp, sNumberFlower, sFlower;
	private SoundManager soundManager;
	void Start () {
		animPot = gameObject.GetComponent<Animator>();
		// Added here and removed in OnDestroy, so destroyed pots leave the shared delegate.
		ManagerDelegate.controlSlot += ControllPot;
		// Clears any handler left in the static slot, such as one from a destroyed pot, before a
		// click can invoke it.
		ManagerDelegate.closePopupPot = null;
		soundManager = GameObject.FindGameObjectWithTag( "SoundManager" ).GetComponent<SoundManager>();
	}

	public void Init( Sprite iPotFront, Sprite iPotBehind, int _potCurrent, int _timePast, int timeScale, System.DateTime timeExitGame, TypeTree typeTree ) {
		potCurrent = _potCurrent;
		typeTreePlant = typeTree;
		spritePotFront.sprite = iPotFront;
		spritePotBehind.sprite = iPotBehind;
		timePast = _timePast;
		this.timeScale = timeScale;
		if ( typeTree != TypeTree.Idle ) {
			timeHarvest = TIME_HARVESTS[(int)typeTree];
			updateTimer = true;
			indexOperation = 1;
			// Offline time is added unscaled. For example, a saved timePast of 4 plus 3 seconds
			// away gives 7, which is under 10, so the seed shows and the tree appears 3 seconds
			// later. At 10 or more the tree is created at once.
			System.TimeSpan time = ( System.DateTime.Now - timeExitGame );
			timePast += (float)time.TotalSeconds;
			if ( timePast < 10 ) {
				seed.SetActive( true );
				effectSeed = seed.transform.GetChild( 0 ).gameObject;
				effectSeed.SetActive(false);
				StartCoroutine( activeTree = ActiveTree( 10 - (int)timePast ) );
			} else {
				treePlant = Instantiate ( treePlants[(int)typeTreePlant], tranPositionChild.position, Quaternion.identity ) as GameObject;
			}
		}
	}

	void OnMouseDown() {
		// Clicks that land on UI are ignored.
		if ( !EventSystem.current.IsPointerOverGameObject() ) {
			if ( canHarvest ) { // thu hoach
				// Award reads typeTreePlant before its first yield, so setting it to Idle below
				// does not change the reward. treePlant is used for the effect's position before
				// it is destroyed.
				StartCoroutine( Award() );
				Instantiate ( effectHarvest, treePlant.transform.position, Quaternion.identity);
				Destroy( effectPrepareHarvest );
				Destroy( treePlant );
				timeScale = 1;
				canHarvest = false;
				indexOperation = 0;
				timePast = 0;
				typeTreePlant = TypeTree.Idle;
			}
			else if ( indexOperation == 0 ) {
				// Only one popup stays open: the previously clicked pot's ClosePot runs before
				// this pot takes the slot.
				if ( ManagerDelegate.closePopupPot != null ) {
					ManagerDelegate.closePopupPot();
				}
				ManagerDelegate.closePopupPot = ClosePot;
				animPot.Play( "Touch" );
				timeScale = 1;
				timePast = 0;
				// Makes later upgrade purchases apply to this pot. setPotCurrent must already be
				// registered by PnUpdate, or the next call throws.
				ManagerDelegate.changePot = ChangePot;
				ManagerDelegate.setPotCurrent( potCurrent );
			}
			else if ( indexOperation == 1 ) {
				PnHelp pnHelp = GameObject.FindGameObjectWithTag( "PnHelper" ).GetComponent<PnHelp>();
				// An armed helper is used instead of showing the timer; helper 2 shows its object
				// without changing the speed.
				if ( pnHelp.helpTouch != -1 ) {
					switch ( pnHelp.helpTouch ) {
					case 0:
						helpers[0].SetActive( true );
						timeScale = 2f;
						pnHelp.ResetTourch();
						break;
					case 1:
						helpers[1].SetActive( true );
						timeScale = 4f;
						pnHelp.ResetTourch();
						break;
					case 2:
						helpers[2].SetActive( true );
						pnHelp.ResetTourch();
						break;
					default:
						break;
					}
				} else {
					// Restarting the coroutine keeps the timer visible for a full 3 seconds after
					// the latest click.
					if ( ienumShowTimer != null ) {
						StopCoroutine ( ienumShowTimer );
					}
					ienumShowTimer = ShowTimer();
					StartCoroutine( ienumShowTimer );
					timer.SetActive( true );
				}
			}
		}
	}

	public void ChangePot( Sprite front, Sprite behind ) {
		potCurrent++;
		spritePotFront.sprite = front;
		spritePotBehind.sprite = behind;
	}

	IEnumerator ShowTimer() {
		yield return new WaitForSeconds( 3 );
		timer.SetActive( false );
	}

	void Update () {
		if ( updateTimer ) {
			timePast += Time.deltaTime * timeScale;
			// While the remaining seconds are zero or more, the display counts down; for example,
			// timeHarvest 60 and timePast 59.4 show 00:00:01. After that it waits until the tree
			// exists, then spawns the ready effect once and stops updating.
			if ( timeHarvest - (int)timePast >= 0 ) {
				SetTime( timeHarvest - (int)timePast );
			} else if ( treePlant != null ) {
				effectPrepareHarvest = Instantiate ( preEffectPrepareHarvest, gameObject.transform.position + new Vector3( 0f, 1f, 0f ), Quaternion.identity) as GameObject;
				updateTimer = false;
				canHarvest = true;
			}
		}
	}

	private void SetTime( int timeRemain ) {
		// Splits the seconds into two digits each for hours, minutes and seconds; for example,
		// 3725 shows 01:02:05. Whole days are not part of t.Hours.
		System.TimeSpan t = new System.TimeSpan( 0, 0, timeRemain );
		int hour = t.Hours;
		srTimer[0].sprite = numbers[hour / 10];
		srTimer[1].sprite = numbers[hour % 10];
		int minute = t.Minutes;
		srTimer[2].sprite = numbers[minute / 10];
		srTimer[3].sprite = numbers[minute % 10];
		int second = t.Seconds;
		srTimer[4].sprite = numbers[second / 10];
		srTimer[5].sprite = numbers[second % 10];
	}

	/// <summary>
	/// Fills the popup with one demo per seed type the player owns, in consecutive slots, so
	/// tranPosTreeDemo needs a slot for each owned type. With no seeds, a shop prefab is shown
	/// instead. The canvas stays disabled while the popup is open.
	/// </summary>
	public void TriggerPlay() {
		ManagerDelegate.disableCanvas( false );
		ManagerBuy managerBuy = ManagerBuy.Instance;
		int number;
		int index = 0;
		bool checkSeed = false;
		GameObject temp;
		for ( int i = 0; i < System.Enum.GetNames(typeof( TypeTree )).Length; i++ ) {
			number = managerBuy.GetBuy( TypeBuy.Seeds, i );
			if ( number != 0) {
				temp = Instantiate ( treeDemo[i], tranPosTreeDemo[index++].position, Quaternion.identity ) as GameObject;
				temp.transform.parent = tranPopup;
				temp.GetComponent<TreeDemo>().ShowNumberTree( number );
				lsSeed.Add( temp );
				checkSeed = true;
			}
		}
		if ( !checkSeed ) {
			shop = Instantiate( preShop, tranPosTreeDemo[0].position, Quaternion.identity ) as GameObject;
			shop.transform.parent = transform.GetChild( 1 );
		}
	}

	public void TriggerSoundClick() {
		soundManager.Click();
	}

	/// <summary>
	/// Clears the popup and plants. It relies on SetTypeTreePlant having set the type and
	/// timeHarvest, starts the timer and creates the tree after 10 seconds scaled by timeScale.
	/// indexOperation moves from 0 to 1.
	/// </summary>
	public void TriggerDeleteSeed() {
		for ( int i = 0; i < lsSeed.Count; i++ ) {
			Destroy( lsSeed[i] );
		}
		Destroy( shop );
		updateTimer = true;
		seed.SetActive( true );
		if ( effectSeed == null ) {
			effectSeed = seed.transform.GetChild( 0 ).gameObject;
		}
		effectSeed.SetActive( true );
		activeTree = ActiveTree( 10 );
		StartCoroutine( activeTree );
		ManagerDelegate.disableCanvas( true );
		ManagerDelegate.closePopupPot = null;
		indexOperation++;
	}

	IEnumerator ActiveTree( int timeActive ) {
		// The delay is divided once at the start; for example, 10 seconds at scale 2 waits 5. A
		// speed change later does not shorten a wait already running.
		yield return new WaitForSeconds( timeActive / timeScale );
		seed.SetActive( false );
		treePlant = Instantiate ( treePlants[(int)typeTreePlant], tranPositionChild.position, Quaternion.identity ) as GameObject;
	}

	public void SetTypeTreePlant( TypeTree _typeTree ) {
		typeTreePlant = _typeTree;
		timeHarvest = TIME_HARVESTS[(int)typeTreePlant];
	}
	public void ResetIndexOperation() {
		indexOperation = 0;
	}

	/// <summary>
	/// Closes the popup without planting. It is registered as closePopupPot, so another pot's click
	/// can close it.
	/// </summary>
	public void ClosePot() {
		ManagerDelegate.disableCanvas( true );
		animPot.Play( "CloseNotTrigger" );
		indexOperation = 0;
		for ( int i = 0; i < lsSeed.Count; i++ ) {
			Destroy( lsSeed[i] );
		}
		Destroy( shop );
	}

	/// <summary>
	/// Empties the pot at any stage, stopping the timer and any pending tree creation; potCurrent
	/// is kept.
	/// </summary>
	public void ResetPot() {
		updateTimer = false;
		indexOperation = 0;
		seed.SetActive(false);
		timer.SetActive(false);
		if ( treePlant != null ) {
			Destroy( treePlant );
		}
		if ( effectPrepareHarvest != null ) {
			Destroy( effectPrepareHarvest );
		}
		if ( activeTree != null ) {
			StopCoroutine( activeTree );
		}
		timeScale = 1;
		typeTreePlant = TypeTree.Idle;
	}

	/// <summary>
	/// Picks the reward digits by tree type, then reveals coin, exp and flower one second apart.
	/// Exp and coin are credited after the first second, and a type with no case gives 0 and 0.
	/// </summary>
	private IEnumerator Award() {
		int exp = 0;
		int coin = 0;
		switch ( typeTreePlant ) {
		case TypeTree.Rose:
			coin = 2;
			exp = 2;
			sNumberFlower.sprite = numbers[2];
			sFlower.sprite = spriteTreeDemo[0];
			break;
		case TypeTree.Tulip:
			coin = 4;
			exp = 5;
			sNumberFlower.sprite = numbers[3];
			sFlower.sprite = spriteTreeDemo[1];
			break;
		case TypeTree.Daisy:
			coin = 5;
			exp = 6;
			sNumberFlower.sprite = numbers[3];
			sFlower.sprite = spriteTreeDemo[2];
			break;
		case TypeTree.Sunflower:
			coin = 8;
			exp = 7;
			sNumberFlower.sprite = numbers[5];
			sFlower.sprite = spriteTreeDemo[3];
			break;
		case TypeTree.Lily:
			coin = 4;
			exp = 8;
			sNumberFlower.sprite = numbers[7];
			sFlower.sprite = spriteTreeDemo[4];
			break;
		case TypeTree.Orchid:
			coin = 4;
			exp = 9;
			sNumberFlower.sprite = numbers[10];
			sFlower.sprite = spriteTreeDemo[5];
			break;
		}
		sNumberExp.sprite = numbers[exp];
		sNumberCoin.sprite = numbers[coin];
		awardCoin.SetActive( true );
		yield return new WaitForSeconds( 1f );
		awardExp.SetActive( true );
		ManagerDelegate.increaseExp( exp );
		ManagerDelegate.increaseCoin( coin );
		yield return new WaitForSeconds( 1f );
		awardFlower.SetActive( true );
	}

	/// <summary>
	/// Turns clicking on this pot on or off through its collider; every pot subscribes through
	/// controlSlot.
	/// </summary>
	public void ControllPot( bool isActive ) {
		gameObject.GetComponent<Collider2D>().enabled = isActive;
	}

	void OnDestroy() {
		ManagerDelegate.controlSlot -= ControllPot;
	}

	public int GetPotCurrent() {
		return potCurrent;
	}
	public int GetTimePast() {
		// Truncates to whole seconds, which is the int form Init takes back.
		return (int)timePast;
	}
	public int GetTimeScale() {
		return (int)timeScale;
	}
	public TypeTree GetTypeTree() {
		return typeTreePlant;
	}
}
