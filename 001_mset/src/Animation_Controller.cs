/*
 * Plays a set of clips on the attached Animation component, each forward or backward at its own
 * speed, and decides every frame what happens when a clip hits an end. The arrays anim, animSpeed,
 * ForwardPlayDirection and Play_Mode are parallel and indexed by clip ID, and Start sizes
 * animationTime and actualAnimSpeed to match anim. Play_Mode 0 pauses at an end, 1 resets or jumps
 * to the end, and 2 pauses and flips the direction so the next Play call goes the other way.
 * Pausing sets the speed to 0 instead of stopping, so the clip keeps its time.
 */
using UnityEngine;

public class Animation_Controller : MonoBehaviour {
	
	public AnimationClip[] anim;
	public float[] animSpeed;
	public float[] actualAnimSpeed;
	public bool[] ForwardPlayDirection;
	public int[] Play_Mode;
	public float[] animationTime;
	int list;
	// Use this for initialization
	public void Start () {
		animationTime =new float[anim.Length];
		actualAnimSpeed =new float[anim.Length];
	}
	
	// Update is called once per frame
	public void Update () {
		// The loop index is the field list, so it holds anim.Length after each frame.
		for(list = 0; list < anim.Length; list++)
		{
			// Mirrors the clip's current time so it can be seen from outside.
			animationTime[list] = GetComponent<Animation>()[anim[list].name].time;
			if(GetComponent<Animation>().isPlaying)
			{
				//if player is playing animation
				if(ForwardPlayDirection[list] == true)//playdirection is forward
				{
					if(GetComponent<Animation>()[anim[list].name].time >= GetComponent<Animation>()[anim[list].name].length)//if anim is reaching end
					{
						if(Play_Mode[list] == 0)//if pauseatend, pause
						{
							Pause(list);
						}
						else if(Play_Mode[list] == 1)//if resetatend, reset
						{
							Reset(list);
						}
						else if(Play_Mode[list] == 2)//if rewindatend, change playdirection foward > backward
						{
							// Pausing at the end with the direction flipped lets a later
							// PlayBackward start from here, because time is above 0.
							Pause(list);
							ForwardPlayDirection[list] = false;
						}
					}
				}
				else if(ForwardPlayDirection[list] == false && GetComponent<Animation>()[anim[list].name].time <= 0)
				{
					if(Play_Mode[list] == 0)
					{
						Pause (list);
					}
					else if(Play_Mode[list] == 1)
					{
						// Going backward in mode 1 parks the clip frozen at its last frame instead
						// of at the start.
						GetComponent<Animation>()[anim[list].name].time = GetComponent<Animation>()[anim[list].name].length;
						Pause (list);
					}
					else if(Play_Mode[list] == 2)
					{
						Pause (list);
						ForwardPlayDirection[list] = true;
					}
				}
			}
		}
	}
	public void PlayForward(int animID)
	{
		print("PlayForward "+animID);
		// A clip already at or past its length is not replayed, so after a pause at the end this
		// call does nothing until the clip is reset or played backward.
		if (GetComponent<Animation>()[anim[animID].name].time < GetComponent<Animation>()[anim[animID].name].length )
		{
			ForwardPlayDirection[animID] = true;
			GetComponent<Animation>()[anim[animID].name].speed = animSpeed[animID];
			actualAnimSpeed[animID] = GetComponent<Animation>()[anim[animID].name].speed;
			GetComponent<Animation>().Play(anim[animID].name);
		}
	}
	public void PlayBackward(int animID)
	{
		print("PlayBackward "+animID);
		if (GetComponent<Animation>()[anim[animID].name].time > 0)
		{
			ForwardPlayDirection[animID] = false;
			GetComponent<Animation>()[anim[animID].name].speed = -animSpeed[animID];
			actualAnimSpeed[animID] = GetComponent<Animation>()[anim[animID].name].speed;
			GetComponent<Animation>().Play(anim[animID].name);
		}
		else
		{
			// At time 0 the clip jumps to its end before reversing, so it has the whole length to
			// travel; for example, with length 2 the time becomes 2 and the speed becomes
			// -animSpeed.
			GetComponent<Animation>()[anim[animID].name].time = GetComponent<Animation>()[anim[animID].name].length;
			ForwardPlayDirection[animID] = false;
			GetComponent<Animation>()[anim[animID].name].speed = -animSpeed[animID];
			actualAnimSpeed[animID] = GetComponent<Animation>()[anim[animID].name].speed;
			GetComponent<Animation>().Play(anim[animID].name);
		}
	}
	public void Pause(int animID)
	{
		print("Pause " + animID);
		// Speed 0 freezes the state at its current time, and a later Play call picks up from
		// there.
		GetComponent<Animation>()[anim[animID].name].speed = 0;
		actualAnimSpeed[animID] = GetComponent<Animation>()[anim[animID].name].speed;
	}
	public void Reset(int animID)
	{
		print("anim control heard reset " + animID);
		ForwardPlayDirection[animID] = true;
		// Stop rewinds the state to its start, and Pause then Play leaves it active but frozen at
		// time 0.
		GetComponent<Animation>().Stop(anim[animID].name);
		Pause (animID);
		GetComponent<Animation>().Play(anim[animID].name);
	}
	
	/// <summary>
	/// Only clip 0 is affected, and ForwardPlayDirection and actualAnimSpeed are left unchanged.
	/// </summary>
	public void SetSpeed(float speed)
	{
		animSpeed[0] = speed;
		GetComponent<Animation>()[anim[0].name].speed = animSpeed[0];
	}
}
