/*
 * Runs the dog-house scene. It loads the coin, diamond, level and experience display and spawns
 * the dog. It keeps the static typeOperation lock: the Eat, Play and Bath buttons open the item
 * panel only while it is Nothing. Dog, Radio, Shower and PnItem set it back to Nothing. Items
 * charge through MinusCoin and MinusDiamond, and finished actions pay through IncreaseCoin and
 * IncreasExp. IncreasExp fills the experience bar and calls UpLevel when the bar reaches the level
 * threshold.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class DogHouseController : MonoBehaviour {

	public Animator pnItem;
	public PnItem scriptPnItem;
	
	public GameObject preGuild;
	
	public GameObject pnExitGame;
	public GameObject pnUpLevel;
	
	public GameObject trayEat;
	
	/// <summary>
	/// Static, so other scripts can unlock it without a reference to this controller.
	/// </summary>
	public static TypeOperation typeOperation;
	
	private ManagerBuy managerBuy;
	
	public Text txtCoin;
	public Text txtDiamond;
	public Text txtLevel;
	
	public Image iProgessExp;
	
	private DataGame dataGame;
	
	private SoundManager soundManager;
	
	public GameObject[] dogs;
	
	public GameObject numbAddCoin;
	public GameObject numbAddExp;
	
	// Use this for initialization
	void Start() {
		typeOperation = TypeOperation.Nothing;
		managerBuy = ManagerBuy.Instance;
		
		txtCoin.text = managerBuy.GetCoin() + string.Empty;
		txtDiamond.text = managerBuy.GetDiamond() + string.Empty; 
		
		soundManager = GameObject.FindGameObjectWithTag("SoundManager").GetComponent<SoundManager>();
		
		// Spawns only the first of the four dog types whose GetDogPlay value is 2. The dogs array
		// must follow TypeDog order.
		for (int i = 0; i < 4; i++) 
		{
		    if (managerBuy.GetDogPlay((TypeDog)i) == 2)
			{
				Instantiate(dogs[i]);
				break;
			}
		}
		
		dataGame = gameObject.GetComponent<SavePot>().GetDataGame();
		txtLevel.text = (dataGame.levelGame + 1) + string.Empty;
		// For example, 30 experience against a threshold of 120 fills the bar to 0.25. Levels are
		// stored from zero and shown plus one.
		iProgessExp.fillAmount = (float)dataGame.exp / ConstantGame.EXP_UP_LEVEL[dataGame.levelGame];
	}

	void Update() {
		if(Input.GetKeyDown(KeyCode.Escape)) 
		{
			// The game is saved before either exit path runs.
			gameObject.GetComponent<SavePot>().SaveGame();
			if (MyAdvertisement.isAd())
				MyAdvertisement.ExitGame();
			else
				pnExitGame.SetActive(true);
		}
	}
	
	public void BackGame() 
	{
		soundManager.Click();
		gameObject.GetComponent<SavePot>().SaveGame();
		StartCoroutine(LoadSynSence(2));
	}
	
	public void BtnEat() 
	{
		soundManager.Click();
		if (typeOperation == TypeOperation.Nothing) 
		{
			typeOperation = TypeOperation.Eat;
			trayEat.SetActive(true);
			pnItem.Play("In");
			scriptPnItem.SetTypePlay(TypePlay.Eat);
		}
	}
	
	public void BtnPlay() 
	{
		soundManager.Click();	
		if (typeOperation == TypeOperation.Nothing) 
		{
			typeOperation = TypeOperation.Play;
			trayEat.SetActive(false);
			pnItem.Play("In");
			scriptPnItem.SetTypePlay(TypePlay.Play);
		}
	}
	
	public void BtnBath() 
	{
		soundManager.Click();
		if (typeOperation == TypeOperation.Nothing) 
		{
			typeOperation = TypeOperation.Bath;
			trayEat.SetActive(false);
			pnItem.Play("In");
			scriptPnItem.SetTypePlay(TypePlay.Bath);
		}
	}
	
	IEnumerator LoadSynSence(int sence) 
	{
		AsyncOperation async = Application.LoadLevelAsync(sence);
		// The new scene stays held back for half a second, then becomes active.
		async.allowSceneActivation = false;
		yield return new WaitForSeconds(0.5f);
		async.allowSceneActivation = true;
	}
	
	public void MinusCoin(int coin) 
	{
		txtCoin.text = managerBuy.DecreaseCoin(coin) + string.Empty;
	}
	
	public void MinusDiamond(int diamond) 
	{
		txtDiamond.text = managerBuy.DecreaseDiamond(diamond) + string.Empty;
	}
	
	public void IncreaseCoin(int coin) 
	{
		txtCoin.text = managerBuy.IncreaseCoin(coin) + string.Empty;
		numbAddCoin.SetActive(true);
		numbAddCoin.GetComponent<Text>().text = "+" + coin;
	}
	
	public void IncreasExp(int exp) 
	{
		numbAddExp.SetActive(true);
		numbAddExp.GetComponent<Text>().text = "+" + exp;
		
		// Thresholds are indexed by CanvasController.levelCurrent, which UpLevel keeps equal to
		// levelGame. Example: 95 experience plus 10 against 100 takes the else branch, and UpLevel
		// resets it to 0, so the extra 5 is not carried over.
		if (dataGame.exp + exp < ConstantGame.EXP_UP_LEVEL[CanvasController.levelCurrent]) 
		{
			dataGame.exp += exp;
			iProgessExp.fillAmount = (float)dataGame.exp / ConstantGame.EXP_UP_LEVEL[CanvasController.levelCurrent];
		} 
		else 
		{
			dataGame.exp = ConstantGame.EXP_UP_LEVEL[CanvasController.levelCurrent];
			iProgessExp.fillAmount = (float)dataGame.exp / ConstantGame.EXP_UP_LEVEL[CanvasController.levelCurrent];
			MyAdvertisement.ShowFullNormal();
			UpLevel();
			pnUpLevel.SetActive(true);
		}
	}
	
	public void NotEnoundMoney(bool isCoin) 
	{
		GameObject guild = Instantiate(preGuild);
		// Assigning parent keeps the world scale, so the local scale is reset to 1 afterward. The
		// prefab's own text is kept for the coin case.
		guild.transform.parent = transform;
		guild.transform.localScale = new Vector3(1, 1, 1);
		
		if (!isCoin)
		   guild.GetComponent<Text>().text = "Not enough diamond. You need collect enough diamond to buy";
	}
	
	public void UpLevel() 
	{
		dataGame.exp = 0;
		iProgessExp.fillAmount = 0;
		dataGame.levelGame++;
		CanvasController.levelCurrent = dataGame.levelGame;
		txtLevel.text = (dataGame.levelGame + 1) + string.Empty;
	}
}
