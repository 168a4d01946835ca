/*
 * Removes the object it is attached to 10 seconds after it starts.
 */
using UnityEngine;
public class DestroyHintPerticleSystem : MonoBehaviour
{
	private void Start()
	{
		UnityEngine.Object.Destroy(base.gameObject, 10f);
	}

	private void Update()
	{

	}
}
