using UnityEngine;

// On the Main Camera: shows a hint. A copy of the hint particles loops on the hidden object (it removes itself after
// a while, DestroyHintPerticleSystem) and the hint meter is spent; HiddenObjectIsOnStage tells whether that object is
// inside the camera view above the GUI panel (if not, HiddenObjectLevelUserInteraction shows the arrow).
public class HintAnimation : MonoBehaviour
{
    private GameObject hintedObject;

    public void PointAtHiddenObject(GameObject arg0_particles, GameObject arg1_hiddenObject)
    {
        // Stored before the particles spawn so that HiddenObjectIsOnStage tests this same object.
        hintedObject = arg1_hiddenObject;
        Vector3 target = arg1_hiddenObject.transform.position;
        GameObject particles = (GameObject)Instantiate(arg0_particles, new Vector3(target.x, target.y, target.z - 0.5f), Quaternion.identity);
        particles.AddComponent<DestroyHintPerticleSystem>();

        GetComponent<LoadHint>().HintClicked();
    }

    /// <summary>
    /// Requires PointAtHiddenObject to have run first, or hintedObject is null. The bottom fifth of
    /// the screen belongs to the GUI panel: at 1080 pixels high, y must be at least 216.
    /// </summary>
    public bool HiddenObjectIsOnStage()
    {
        Vector3 positionOnScreen = Camera.main.WorldToScreenPoint(hintedObject.transform.position);
        return positionOnScreen.x >= 0.0f && positionOnScreen.x <= Screen.width
            && positionOnScreen.y >= Screen.height / 5 && positionOnScreen.y <= Screen.height;
    }
}
