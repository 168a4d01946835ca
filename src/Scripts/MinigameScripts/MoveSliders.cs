using UnityEngine;

// Moves its object to and fro along one axis ("x", "y" or "z") of its world position, between min and max, at
// speed units per second (StartTheFire adds one to the active match slider and checks where it is on a click).
public class MoveSliders : MonoBehaviour {
    public bool liniarSlider;
    public float min;
    public float max;
    public float speed;
    public string axis;
    public bool stopAllSliders;

    private float progress;   // 0 at min, 1 at max
    private int direction = 1;
    private bool progressRead;

    // AddComponent takes no arguments: the caller sets the defaults through this.
    public void CustomConstructor() {
        liniarSlider = true;
        min = 0;
        max = 1;
        speed = 1;
        axis = "y";
    }

    public void ResetSliderVariables() {
        stopAllSliders = false;
        direction = 1;
        progressRead = false;
    }

    void Update() {
        if (stopAllSliders || max <= min)
            return;

        Vector3 position = transform.position;
        if (!progressRead) {
            // start from where the slider is now
            progress = Mathf.Clamp01((GetAxisValue(position) - min) / (max - min));
            progressRead = true;
        }

        progress += direction * speed * Time.deltaTime / (max - min);
        if (progress >= 1) {
            progress = 1;
            direction = -1;
        }
        else if (progress <= 0) {
            progress = 0;
            direction = 1;
        }

        SetAxisValue(ref position, min + progress * (max - min));
        transform.position = position;
    }

    public void RemoveScript() {
        enabled = false;
        Destroy(this);
    }

    private float GetAxisValue(Vector3 position) {
        if (axis == "x") return position.x;
        if (axis == "z") return position.z;
        return position.y;
    }

    private void SetAxisValue(ref Vector3 position, float value) {
        if (axis == "x") position.x = value;
        else if (axis == "z") position.z = value;
        else position.y = value;
    }
}
