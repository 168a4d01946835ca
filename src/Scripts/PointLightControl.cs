/*
 * Fades this object's Light up toward maxLight while the mouse ray hits a collider with this
 * object's name, and down toward zero otherwise, at speed units per second.
 */
using UnityEngine;

public class PointLightControl : MonoBehaviour
{

    Light lightToChange;
    public float maxLight = 2.0f;
    public float speed = 1.0f;



    void Start()
    {
        lightToChange = gameObject.GetComponent<Light>();
        lightToChange.intensity = 0;
        
    }


    void Update()
    {
        RaycastHit hit;

        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);

        if (Physics.Raycast(ray, out hit))
        {
            // Compares names only, so any collider sharing this object's name also brightens it.
            if (hit.collider.name == gameObject.name)
            {
                IncreaseLight();
            }
            else
            {
                DimLight();
            }
        }
        else
        {
            DimLight();

        }
    }

    public void DimLight()
    {
        if (lightToChange.intensity > 0.0f)
        {
            lightToChange.intensity -= speed * Time.deltaTime;
        }
    }

    public void IncreaseLight()
    {
        if (lightToChange.intensity < maxLight)
        {
            lightToChange.intensity += speed * Time.deltaTime;
        }
    }


}
