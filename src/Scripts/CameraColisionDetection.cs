using UnityEngine;

/// <summary>
/// Attaching this component adds no behaviour; both callbacks are empty.
/// </summary>
public class CameraColisionDetection : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
