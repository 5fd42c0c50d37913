using UnityEngine;
using UnityEngine.UI;

public class PnComplete : MonoBehaviour
{

    public Sprite[] spriteAward;
    public GameObject[] goAward;
    /// <summary>
    /// The manager buy.
    /// </summary>
    private ManagerBuy managerBuy;
    /// <summary>
    /// The sound manager.
    /// </summary>
    private SoundManager soundManager;
    /// <summary>
    /// The txt coin.
    /// </summary>
    public Text txtCoin;
    [Tooltip("Display the amount of diamond from the purchase")]
    /// <summary>
    /// The txt diamond.
    /// </summary>
    public Text txtDiamond;
    [Tooltip("<<for SynScene only>>Display the amount of fertilizer from the purchase")]
    /// <summary>
    /// The txt fertilizer.
    /// </summary>
    public Text txtFertilizer;
    [Tooltip("<<for SynScene only>>Display the amount of fertilizer VIP from the purchase")]
    /// <summary>
    /// The txt fertilizer V.
    /// </summary>
    public Text txtFertilizerVIP;
    /// <summary>
    /// The canvas controller.
    /// </summary>
    public CanvasController canvasController;

    /// <summary>
    /// Shows the awards of the level and adds them to the player
    /// </summary>
	void OnEnable()
    {
        managerBuy = ManagerBuy.Instance;
        soundManager = GameObject.FindGameObjectWithTag("SoundManager").GetComponent<SoundManager>();
        // Award slots by index are 0 coins, 1 diamonds, 2 fertilizer and 3 VIP fertilizer, and
        // spriteAward follows the same order. Amounts at later indices are shown but added to
        // nothing.
        int[] lsAward = ReadJsonLevel.Read().lsAward;
        // j counts only non-zero awards, so the visible award boxes are packed from the front
        // without gaps. goAward needs one entry per non-zero award.
        int j = 0;
        for (int i = 0; i < lsAward.Length; i++)
        {
            if (lsAward[i] != 0)
            {
                goAward[j].SetActive(true);                                                     
                // Each award box needs an Image as its first child and a Text as its second.
                goAward[j].transform.GetChild(0).GetComponent<Image>().sprite = spriteAward[i]; 
                goAward[j].transform.GetChild(1).GetComponent<Text>().text = lsAward[i] + "";  
                j++;
                if (i == 0)
                {
                    // Awards are added to the player's totals every time this panel is shown.
                    txtCoin.text = managerBuy.IncreaseCoin(lsAward[0]) + "";                
                }
                else if (i == 1)
                {
                    txtDiamond.text = managerBuy.IncreaseDiamond(lsAward[1]) + "";              
                }
                else if (i == 2)
                {
                    // The fertilizer labels are present only in some scenes. Without one, the
                    // amount is still added.
                    if (txtFertilizer != null)
                    {
                        txtFertilizer.text = managerBuy.SetUpFertilizer(lsAward[2]) + "";       
                    }
                    else
                    {
                        managerBuy.SetUpFertilizer(lsAward[2]);
                    }
                }
                else if (i == 3)
                {
                    if (txtFertilizerVIP != null)
                    {
                        txtFertilizerVIP.text = managerBuy.SetUpFertilizerVIP(lsAward[3]) + ""; 
                    }
                    else
                    {
                        managerBuy.SetUpFertilizerVIP(lsAward[3]);
                    }
                }
            }
        }
        // Boxes an earlier level showed beyond this level's awards are hidden again.
        for (; j < goAward.Length; j++)
        {
            goAward[j].SetActive(false);
        }
    }
    /// <summary>
    /// OnClick button close x
    /// </summary>
    public void BtnClose()
    {
        soundManager.Click();
        gameObject.GetComponent<Animator>().Play("Out");
    }
}
