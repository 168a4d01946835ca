using UnityEngine;
public class DestroyHintPerticleSystem : MonoBehaviour
{
	public DestroyHintPerticleSystem()
	{
	}

	private void Start()
	{
		UnityEngine.Object.Destroy(base.gameObject, 10f);
	}

	private void Update()
	{

	}
}
