/*
 * Tracks difference tokens by name. The first add of a name stores it and a repeat only sets
 * hasPair, so only paired tokens count as not found or can be found, and tweenFound marks each one
 * at most once.
 */
using UnityEngine;
using System.Collections.Generic;

public class TweenSet
{
	List<TweenItem> myTweens= new List<TweenItem>();
	public TweenSet()
	{
		myTweens = new List<TweenItem> ();
	}
	public void addItem(TweenItem newTween)
	{
		if (!isMember (newTween)) {
			myTweens.Add (newTween);
			
		} 
		else 
		{
			addPair(newTween);
		}
	}
	
	/// <summary>
	/// Counts every distinct name, paired or not.
	/// </summary>
	public int getItemCount()
	{
		return myTweens.Count;
	}
	
	private void addPair(TweenItem newTween)
	{
		for (int i=0; i<myTweens.Count; ++i) {
			if (myTweens[i].elementName==newTween.elementName) {
				if (myTweens[i].hasPair==false) {
					myTweens[i].hasPair=true;
				}
			}
		}
	}
	
	/// <summary>
	/// Returns true only on the first call for a paired, unfound name; later calls return false.
	/// </summary>
	public bool tweenFound (string tweenName)
	{
		for (int i=0; i<myTweens.Count; ++i) {
			if ((myTweens[i].elementName==tweenName) && (myTweens[i].hasPair==true) &&  (myTweens[i].found == false))
			{
				myTweens[i].found=true;
				return true;
			}
		}
		return false;
	}
	
	public int getNotFoundTweenCount()
	{
		int count = 0; 
		for(int i = 0; i < myTweens.Count; ++i)
		{
			if((myTweens[i].found == false) && (myTweens[i].hasPair==true))
			{
				count++;
			}
		}
		return count;
	}
	
	private bool isMember(TweenItem newTween)
	{
		for (int i=0; i<myTweens.Count; ++i) {
			if (myTweens [i].elementName == newTween.elementName) {
				return true;								
			}
		}
		return false;
	}
}
