/*
 * Holds the scene name that a clicked cutscene trigger loads.
 */
using UnityEngine;

public class StoreLink : MonoBehaviour {
	public string storedLink;
}
