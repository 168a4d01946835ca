using UnityEngine;

public class QueueCP00L00 : MonoBehaviour {

    bool initializaed;

	// Use this for initialization
	void Start () {

        initializaed = false;
	}
	
	// Update is called once per frame
	void Update () {

        if (!initializaed)
        {
            
            // Retried every frame until MenuBackGround exists. The exception thrown while it is
            // missing is ignored.
            try
            {
                GameObject.Find("MenuBackGround").renderer.sharedMaterial.renderQueue = 25;
                initializaed = true;
            }

            catch {}
        }
	}
}
