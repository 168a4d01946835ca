/*
 * One difference token; hasPair means seen twice, found means clicked.
 */
using UnityEngine;

public class TweenItem
{
	public string elementName=string.Empty;
	public bool hasPair;
	public bool found;
	
	public TweenItem(string new_elementName)
	{
		this.elementName=new_elementName;
		this.found=false;
	}
}
