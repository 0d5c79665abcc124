/*
 * Object pools for hint trail effects and letter animations, parented to this transform. Start
 * fills both pools. The Get methods hand out the first entry flagged available and clear its flag,
 * or spawn a new entry when none is free, so the pools only grow. ClearLetterAniamtion returns
 * every letter animation at once.
 */
using UnityEngine;
using System.Collections.Generic;

public class HintPool : MonoBehaviour 
{
	public GameObject trailItem;
	public GameObject letterAnimationItem;
	[Space]
	public List<TrailAnimation> trailPoolList;
	public List<GameLetterAnimation> letterAnimationList;
	
	/// <summary>
	/// Sized for a full hint bar; with the default values this is 20 / 1 = 20 trails.
	/// </summary>
	private int initTrailPool =  GameParam.DEFAULT_MAX_HINT_POINTS / GameParam.HINT_COST;
	/// <summary>
	/// Longest word plus 3, i.e. 15 + 3 = 18.
	/// </summary>
	private int initLetterAnimationPool = GameParam.MAX_LETTER_PER_WORD + 3;
	
	void Start () 
	{
		InitPool();
	}
	
	private void InitPool()
	{
		for(int i = 0; i < initTrailPool; i ++)
		{
			SpawnTrail().index = i;
		}

		for(int j = 0; j < initLetterAnimationPool; j ++)
		{
			SpawnLetterAnimation().index = j;
		}
	}
	
	private TrailAnimation SpawnTrail()
	{
		GameObject go = Instantiate(trailItem,transform.position,Quaternion.identity);
		go.transform.SetParent(transform);
		go.transform.localScale = Vector3.one;
		// Trails start inactive, but letter animations are left active when spawned.
		go.SetActive(false);
		
		TrailAnimation  animTmp = go.GetComponent<TrailAnimation>();
		trailPoolList.Add(animTmp);

		return animTmp;
	}

	private GameLetterAnimation SpawnLetterAnimation()
	{
		GameObject go = Instantiate(letterAnimationItem,transform.position,Quaternion.identity);
		go.transform.SetParent(transform);
		go.transform.localScale = Vector3.one;
		
		GameLetterAnimation  letterAnimTmp = go.GetComponent<GameLetterAnimation>();
		letterAnimationList.Add(letterAnimTmp);
		
		return letterAnimTmp;
	}
	
	public TrailAnimation GetAvailableTrailAnimation()
	{
		for(int i = 0; i < trailPoolList.Count; i++)
		{
			if(trailPoolList[i].isAvailable)
			{
				trailPoolList[i].isAvailable = false;
				return trailPoolList[i];
			}
		}
		
		return SpawnTrail();
	}

	public GameLetterAnimation GetAvailableGameLetter()
	{
		for(int i = 0; i < letterAnimationList.Count; i ++)
		{
			if(letterAnimationList[i].isAvailable)
			{
				letterAnimationList[i].isAvailable = false;
				return letterAnimationList[i];
			}
			else 
			{
				// A busy letter whose object has gone inactive is marked available for later
				// calls, but this pass does not hand it out.
				if(letterAnimationList[i].gameObject.activeInHierarchy == false)
					letterAnimationList[i].isAvailable = true;
			}
		}

		return SpawnLetterAnimation();
	}

	public void ClearLetterAniamtion()
	{
		for(int i =0; i < letterAnimationList.Count; i++)
		{
			letterAnimationList[i].isAvailable=true;
			letterAnimationList[i].gameObject.SetActive(false);
		}
	}
	
}
