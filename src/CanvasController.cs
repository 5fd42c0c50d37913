using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using UnityEngine.SceneManagement;

public class CanvasController : MonoBehaviour
{   
    /// <summary>
    /// The pn buy.
    /// </summary>
    public Animator animPnBuy;
    /// <summary>
    /// The pn fade.
    /// </summary>
    public GameObject pnFade;
    /// <summary>
    /// The pn exit game.
    /// </summary>
    public GameObject pnExitGame;
    /// <summary>
    /// The pn up level.
    /// </summary>
    public GameObject pnUpLevel;
    /// <summary>
    /// The manager buy.
    /// </summary>
    private ManagerBuy managerBuy;
    [Tooltip("Display the amount of coins from the purchase")]
    /// <summary>
    /// The text coin.
    /// </summary>
    public Text txtCoin;
    [Tooltip("Display the amount of diamond from the purchase")]
    /// <summary>
    /// The text dimond.
    /// </summary>
    public Text txtDiamond;
    [Tooltip("Display the experience of the player")]
    /// <summary>
    /// The image text progess exp.
    /// </summary>
    public Image iProgessExp;
    [Tooltip("Display the level of the player")]
    /// <summary>
    /// The text level.
    /// </summary>
    public Text txtLevel;
    [Tooltip("Check update from Android Market")]
    /// <summary>
    /// The pn update.
    /// </summary>
    public GameObject pnUpdate;
    /// <summary>
    /// The raycast canvas.
    /// </summary>
    public GraphicRaycaster raycastCanvas;
    /// <summary>
    /// The level current.
    /// </summary>
    public static int levelCurrent;
    /// <summary>
    /// The experience.
    /// </summary>
    public int experience;
    /// <summary>
    /// The sound manager.
    /// </summary>
    private SoundManager soundManager;
    /// <summary>
    /// The load and save.
    /// </summary>
    public LoadAndSave loadAndSave;
    /// <summary>
    /// The position dog.
    /// </summary>
    public Transform posDog;
    /// <summary>
    /// The dogs.
    /// </summary>
    public GameObject[] dogs;

    /// <summary>
    /// Init UI for coin and diamond
    /// </summary>
    void Start()
    {
        managerBuy = ManagerBuy.Instance;
        txtCoin.text = managerBuy.GetCoin() + "";
        txtDiamond.text = managerBuy.GetDiamond() + "";
        // Registers this canvas's handlers as the shared delegates. Buy and CloseBtBuy call
        // disableCanvas, so they depend on Start having run first.
        ManagerDelegate.disableCanvas = EnableRaycastCanvas;
        ManagerDelegate.increaseExp = IncreasExp;
        ManagerDelegate.increaseCoin = IncreasCoin;
        soundManager = GameObject.FindGameObjectWithTag("SoundManager").GetComponent<SoundManager>();
        // Checks only the first four dog types, so dogs needs at least four prefabs in TypeDog
        // order. A play state of 2 spawns that dog at posDog.
        for(int i = 0; i < 4; i++)
        {
            if (managerBuy.GetDogPlay((TypeDog)i) == 2)
            {
                Instantiate(dogs[i], posDog.position, Quaternion.identity);
            }
        }

    }

    #region Update - method
    /// <summary>
    /// On pressing back to exit the game
    /// If an advertisement is available it handles the exit of the game
    /// Otherwise the exit game panel appears
    /// </summary>
    void Update()
    {
        // On Android the back button arrives as Escape.
        if (Input.GetKeyDown(KeyCode.Escape) ) {
			if(MyAdvertisement.isAd()){
				MyAdvertisement.ExitGame();		
			}else{
			    pnExitGame.SetActive(true);
			    
			}
        }
    }

    /// <summary>
    /// OnClick button nhaCho
    /// </summary>
    public void DogHouse()
    {
        soundManager.Click();
        StartCoroutine(LoadSynSence(3));
        // The save runs as soon as the coroutine reaches its first wait, so it happens before the
        // new scene activates.
        loadAndSave.SavePot();
    }

    /// <summary>
    /// Loads the syn sence and delay
    /// </summary>
    /// <returns>The syn sence.</returns>
    /// <param name="sence">Sence.</param>
    IEnumerator LoadSynSence(int sence)
    {
        // Loading starts at once, but activation is held back, so the new scene appears no sooner
        // than 0.4 s later.
        AsyncOperation async = Application.LoadLevelAsync(sence);

        //allowSceneActivation equal false  for delay 0.4
        async.allowSceneActivation = false;

        yield return new WaitForSeconds(0.4f);

        async.allowSceneActivation = true;
    }

    /// <summary>
    /// OnClick button buy
    /// </summary>
    public void Buy()
    {
        soundManager.Click();
        animPnBuy.Play("In");
        pnFade.SetActive(true);
        // Passing false turns off both raycasters while the buy panel is open, so clicks on this
        // canvas and on raycastCanvas are ignored.
        ManagerDelegate.disableCanvas(false);
    }

    /// <summary>
    /// OnClick button close x
    /// </summary>
    public void CloseBtBuy()
    {
        soundManager.Click();
        animPnBuy.Play("Out");
        pnFade.SetActive(false);
        ManagerDelegate.disableCanvas(true);

    }
    /// <summary>
    /// Plays the animation and checkk update
    /// </summary>
    public void UpdatePopup()
    {
        pnUpdate.GetComponent<Animator>().Play("In");
        pnFade.SetActive(false);
    }

    /// <summary>
    /// Enables the raycast canvas when use CloseBtBuy and Buy function
    /// </summary>
    /// <param name="isEnable">If set to <c>true</c> is enable.</param>
    public void EnableRaycastCanvas(bool isEnable)
    {
        // Both raycasters are always switched together.
        gameObject.GetComponent<GraphicRaycaster>().enabled = isEnable;
        raycastCanvas.enabled = isEnable;
    }

    /// <summary>
    /// Increases the exp delegate
    /// Experience must be less than the experience needed for the current level
    /// Otherwise experience is set to that amount, the level goes up and the level up screen is displayed
    /// </summary>
    /// <param name="exp">Exp.</param>
    public void IncreasExp(int exp)
    {
        // Experience never rests at or above the threshold. With a threshold of 100, 90 plus 25
        // levels up and leaves experience at 0, so the extra 15 is not carried over.
        if (experience + exp <ConstantGame.EXP_UP_LEVEL[levelCurrent])
        {
            experience += exp;
        }else
        {
            experience = ConstantGame.EXP_UP_LEVEL[levelCurrent];
        	MyAdvertisement.ShowFullNormal();
            UpLevel();
            pnUpLevel.SetActive(true);
        }
        // Computed after any level up, so it uses the new level's threshold and reads 0 right
        // after levelling.
        iProgessExp.fillAmount = (float)experience / ConstantGame.EXP_UP_LEVEL[levelCurrent];
    }

    /// <summary>
    /// Increases the coin delegate
    /// </summary>
    /// <param name="coin">Coin.</param>
    public void IncreasCoin(int coin)
    {
        txtCoin.text = managerBuy.IncreaseCoin(coin) + "";
    }
    /// <summary>
    /// Ups the level if user complete the game
    /// </summary>
    public void UpLevel()
    {
        experience = 0;
        iProgessExp.fillAmount = 0;
        // levelCurrent is static, so the level is shared by every CanvasController and survives
        // scene loads.
        levelCurrent++;
        // levelCurrent counts from 0 and the label shows it plus one, so level 0 shows as 1.
        txtLevel.text = (levelCurrent +1) + "";
    }
    #endregion
    #region Fucntion for loadsava
    /// <summary>
    /// Gets the experience.
    /// </summary>
    /// <returns>The experience.</returns>
    public int GetExperience()
    {
        return experience;
    }
    /// <summary>
    /// Gets the level current.
    /// </summary>
    /// <returns>The level current.</returns>
    public int GetLevelCurrent()
    {
        return levelCurrent;
    }
    /// <summary>
    /// Sets the experience and level. Assign the level of player. In the level will be the level updated to encourage players
    /// </summary>
    /// <param name="_level">Level.</param>
    /// <param name="_expGame">Exp game.</param>
    public void SetExperienceAndLevel(int _level,int _expGame)
    {
        levelCurrent = _level;
        experience = _expGame;
        txtLevel.text = (levelCurrent + 1) + "";
        // The float cast avoids integer division, which would give 0 for any partly filled bar.
        iProgessExp.fillAmount = (float)experience / ConstantGame.EXP_UP_LEVEL[levelCurrent];
    }
    #endregion
}
