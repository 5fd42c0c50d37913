using UnityEngine;

/// <summary>
/// A seed choice inside a pot's menu. Clicking it plays Close on the grandparent's animator, plants
/// this tree type in that pot and spends one seed of the type. ShowNumberTree draws a count using
/// digit sprites.
/// </summary>
public class TreeDemo : MonoBehaviour {
	public TypeTree typeTree;
	public GameObject showNumberTree;
	private GameObject[] textNumber;
	public Sprite[] spriteNumber;
	

	public void ShowNumberTree(int numberTree)
	{
		// Digit objects are cached from showNumberTree's children on first use. Children 0 and 1
		// hold the tens and units, and child 2 a single digit.
		if (textNumber == null) {
			textNumber = new GameObject[showNumberTree.transform.childCount];
			for (int i = 0; i<textNumber.Length; i++) {
				textNumber [i] = showNumberTree.transform.GetChild (i).gameObject;
			}
		}
		// Counts from 10 up use the tens and units slots, so 27 shows sprites 2 and 7; smaller
		// counts use only the single slot.
		if(numberTree>=10)
		{
			textNumber[0].SetActive(true);
			textNumber[1].SetActive(true);
			textNumber[2].SetActive(false);
			textNumber[0].GetComponent<SpriteRenderer>().sprite = spriteNumber[numberTree / 10];
			textNumber[1].GetComponent<SpriteRenderer>().sprite = spriteNumber[numberTree % 10];
		}
		else
		{
			textNumber[0].SetActive(false);
			textNumber[1].SetActive(false);
			textNumber[2].SetActive(true);
			textNumber[2].GetComponent<SpriteRenderer>().sprite = spriteNumber[numberTree];
		}
	}
	public void OnMouseDown()
	{
		transform.parent.parent.GetComponent<Animator>().Play ("Close");
		transform.parent.parent.GetComponent<Pot>().SetTypeTreePlant (typeTree);
		// Passing -1 lowers the stored seed count for this tree type by one.
		ManagerBuy.Instance.SetBuy(TypeBuy.Seeds, (int)typeTree, -1);
	}
}
