/*
 * Every second, after a five-second delay, picks a random integer and cross-fades the assigned
 * Animation to the clip mapped to that number, printing the number and clip name.
 */
using UnityEngine;

public class AlienController : MonoBehaviour {

	[Header ("Give animation component here")]
	public Animation animState;

	[Header ("Set your minimum number here")]
	public int minNumer;

	[Header ("Set your  maximun number here")]
	public int maxNumber= 9;

	// Use this for initialization
	void Start () {
		// The first call comes after 5 seconds, then it repeats every 1 second while the component
		// is enabled.
		InvokeRepeating("changeAnimation",5,1);

	}

	// Update is called once per frame
	void Update () 
	{

	
	}

	void changeAnimation()
	{
		// Range with int arguments excludes the maximum, so the defaults 0 and 9 yield 0 through
		// 8, one per clip below; numbers outside 0 to 8 change nothing.
		int ran = UnityEngine.Random.Range(minNumer,maxNumber);
		print ("Number="+ran);

		if(ran == 0)
		{
			animState.CrossFade("run");
			print ("index=0 anim=run");
		}

		if(ran == 1)
		{
			animState.CrossFade("idle_lookaround");
			print ("index=1 anim=idle_lookaround");
		}

		if(ran == 2)
		{
			animState.CrossFade("hit1");
			print ("index=2 anim=hit1");
		}

		if(ran == 3)
		{
			animState.CrossFade("hit2");
			print ("index=3 anim=hit2");
		}

		if(ran == 4)
		{
			animState.CrossFade("die1");
			print ("index=4 anim=die1");
		}

		if(ran == 5)
		{
			animState.CrossFade("die2");
			print ("index=5 anim=die2");
		}

		if(ran == 6)
		{
			animState.CrossFade("walk");
			print ("index=6 anim=walk");
		}

		if(ran == 7)
		{
			animState.CrossFade("attack1");
			print ("index=7 anim=attack1");
		}

		if(ran == 8)
		{
			animState.CrossFade("attack2");
			print ("index=8 anim=attack2");
		}
	}

}
