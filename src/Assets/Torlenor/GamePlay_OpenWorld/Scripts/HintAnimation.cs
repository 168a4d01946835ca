using UnityEngine;

// On the Main Camera: shows a hint. A copy of the hint particles is put on the hidden object (it removes
// itself after a while, DestroyHintPerticleSystem) and the hint meter is spent; HiddenObjectIsOnStage tells
// whether that object is inside the camera view (if not, HiddenObjectLevelUserInteraction shows the arrow).
public class HintAnimation : MonoBehaviour
{
    private GameObject hintedObject;
    private GameObject hintParticles;

    public void PointAtHiddenObject(GameObject arg0_particles, GameObject arg1_hiddenObject)
    {
        hintedObject = arg1_hiddenObject;

        if (hintParticles != null)
        {
            Destroy(hintParticles);
        }

        if (arg0_particles != null && arg1_hiddenObject != null)
        {
            Vector3 target = arg1_hiddenObject.transform.position;
            hintParticles = (GameObject)Instantiate(arg0_particles, new Vector3(target.x, target.y, target.z - 0.5f), Quaternion.identity);
            hintParticles.AddComponent<DestroyHintPerticleSystem>();

            ParticleSystem hintParticleSystem = hintParticles.GetComponent<ParticleSystem>();
            if (hintParticleSystem != null)
            {
                hintParticleSystem.enableEmission = true;
                hintParticleSystem.Play();
            }
        }

        gameObject.GetComponent<LoadHint>().HintClicked();
    }

    public bool HiddenObjectIsOnStage()
    {
        if (hintedObject == null)
        {
            return true;
        }

        Vector3 positionOnScreen = Camera.main.WorldToScreenPoint(hintedObject.transform.position);

        return positionOnScreen.z > 0.0f
            && positionOnScreen.x >= 0.0f && positionOnScreen.x <= Screen.width
            && positionOnScreen.y >= Screen.height / 5 && positionOnScreen.y <= Screen.height;
    }
}
