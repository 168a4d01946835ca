// Stand-in for ContrastEnhance, Unity's Standard Assets image effect on a camera: it holds the intensity the game
// sets (nothing is rendered here).
using UnityEngine;

public class ContrastEnhance : MonoBehaviour
{
    public float intensity = 0.5f;
}
