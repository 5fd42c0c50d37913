/*
 * Moves and animates the dog through the eat and play routines and pays out their rewards. Walk,
 * Play, Sing and Bath set stateDog, posEnd and the animation. Update then walks the dog toward
 * posEnd, and on arrival it plays the next animation, rewards the player or unlocks
 * DogHouseController.typeOperation. Eating takes two trips, out to the food, a three-second
 * TimeEat pause, then back. The reward for eating is whatever SetCoinVsExpAdd stored last.
 */
using UnityEngine;
using System.Collections;

public class Dog : MonoBehaviour {

	private Transform positionDog;
	private Transform tranPosStartEat;
	private Transform tranPosEndEat;
	private Transform tranPosStartPlay;
	private Transform tranPosEndPlay;
	private Transform tranPosSing;
	
	private Vector3 posEnd;
	
	private Transform tranDog;
	private Animator animDog;
	
	public StateDog stateDog;
	public TypeDog typeDog;
	
	private DogHouseController dogHouseController;
	
	private int coinAdd;
	private int expAdd;
	
	// Use this for initialization
	void Start () 
	{
		tranDog = gameObject.transform;
		animDog = gameObject.GetComponent<Animator>();
		
		positionDog = GameObject.FindGameObjectWithTag("Position").transform;
		// The Position object's children must be in this order: eat start, eat end, play start,
		// play end, sing spot.
		tranPosStartEat = positionDog.GetChild(0); 
		tranPosEndEat = positionDog.GetChild(1);
		tranPosStartPlay = positionDog.GetChild(2);
		tranPosEndPlay = positionDog.GetChild(3);
		tranPosSing = positionDog.GetChild(4);
		posEnd = tranPosEndEat.position;
		
		dogHouseController = GameObject.FindGameObjectWithTag("GameController").GetComponent<DogHouseController>();
	}
	
	// Update is called once per frame
	void Update () 
	{
	
		if (stateDog == StateDog.Eat) 
		{	
			if (tranDog.position != posEnd) 
			{
				// The speed is one world unit per second. MoveTowards lands exactly on posEnd once
				// the gap is within one step, so the equality test above will pass.
				transform.position = Vector3.MoveTowards(transform.position, posEnd, Time.deltaTime);
			} 
			else 
			{
				if (posEnd == tranPosEndEat.position) 
				{
					animDog.Play("Eat");
					StartCoroutine(TimeEat());
				} 
				else 
				{
					animDog.Play("Idle");
					DogHouseController.typeOperation = TypeOperation.Nothing;
				}
				// Leaving Eat here stops the arrival branch from running again on the next frame
				// and starting TimeEat many times.
				stateDog = StateDog.Else;
			}
		} 
		else if (stateDog == StateDog.Play) 
		{
			if (tranDog.position != posEnd)
			{
				transform.position = Vector3.MoveTowards(transform.position, posEnd, Time.deltaTime);
			} 
			else 
			{
				if (posEnd == tranPosEndPlay.position)
				{
					animDog.Play("Idle");
					DogHouseController.typeOperation = TypeOperation.Nothing;
					
					dogHouseController.IncreaseCoin(4);
					dogHouseController.IncreasExp(3);
					
					// Leaving Play pays the 4 coins and 3 experience only once per run.
					stateDog = StateDog.Else;
				}
			}
		}
	}
	
	public void Walk() 
	{
		stateDog = StateDog.Eat;
		// Unlike Play, the walk starts from wherever the dog stands now.
		posEnd = tranPosEndEat.position;
		animDog.Play("Walk");	
	}
	
	public void Play() 
	{
		tranDog.position = tranPosStartPlay.position;
		stateDog = StateDog.Play;
		posEnd = tranPosEndPlay.position;
		animDog.Play("Run");
	}
	
	public void Sing() 
	{
		tranDog.position = tranPosSing.position;
		stateDog = StateDog.Else;
		animDog.Play("Sleep");
	}
	
	public void Bath() 
	{
		tranDog.position = tranPosSing.position;
		stateDog = StateDog.Else;
	}
	
	private IEnumerator TimeEat() 
	{
		// The three-second wait is the length of the eating pause before the reward and the walk
		// back.
		yield return new WaitForSeconds(3f);
		
		dogHouseController.IncreaseCoin(coinAdd);
		dogHouseController.IncreasExp(expAdd);
		
		// Pointing posEnd back at the eat start sends Update into its Idle-and-unlock branch when
		// the dog arrives there.
		posEnd = tranPosStartEat.position;
		stateDog = StateDog.Eat;
		animDog.Play("Walk");
		
		// This removes the first object tagged Eat, which is the food PnEat spawned.
		Destroy(GameObject.FindGameObjectWithTag("Eat"));
	}
	
	public void SetCoinVsExpAdd(int _coin,int _exp) 
	{
		coinAdd = _coin;
		expAdd = _exp;
	}
}
