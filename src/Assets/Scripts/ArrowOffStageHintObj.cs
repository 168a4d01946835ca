/*
 * Shows a short-lived arrow prefab aimed from just above screen centre toward a world target,
 * pushed out until its tip crosses the edge of the stage area. PointAt builds it once. Update
 * removes it as soon as the Main Camera leaves the position PointAt recorded, or after 3 seconds
 * through DestroyArrow.
 */
using UnityEngine;
public class ArrowOffStageHintObj : MonoBehaviour
{
	private GameObject arrow;
	public GameObject targetObject;
	public GUISkin tempSomethingSkin;
	private GameObject arrowInstance;
	private bool autoDestroy;
	private float autoDestroyTime;
	private float currentTime;
	private float bottomMargin;
	private float topMargin;
	private float arrowLength;
	private float targetAngle;
	private Vector3 cam;
	private bool checkCameraMovement;
	private bool showHiddenMessages;
	public void PointAt(Vector3 _target)
	{
		// Only one arrow exists at a time. Once it is destroyed, Unity's bool conversion is false
		// again, so a later call builds a new one.
		if (!arrowInstance)
		{
			this.checkCameraMovement = true;
			this.cam = GameObject.Find("Main Camera").transform.position;
			this.bottomMargin = 200f;
			this.arrowLength = 70f;
			// World start point at depth 16: the screen centre raised by half of bottomMargin,
			// here 100 pixels.
			Vector3 arrowScreenPoint = Camera.main.ScreenToWorldPoint(new Vector3((float)(Screen.width / 2), (float)(Screen.height / 2) + this.bottomMargin / 2f, 16f));
			this.autoDestroy = true;
			this.currentTime = 0f;
			this.autoDestroyTime = 3f;
			Vector3 pointingTo = _target - arrowScreenPoint;
			float rotation = Mathf.Atan2(pointingTo.y, pointingTo.x);
			// Angle measured from the up axis, so Sin gives the x share and Cos the y share below;
			// rotation is measured from the x axis and is used for the prefab's z turn.
			this.targetAngle = Mathf.Atan2(pointingTo.x, pointingTo.y);
			// The tip starts 70 pixels out along that angle. Each pass moves tip and start 0.05
			// world units further until the tip is off stage.
			for (Vector3 arrowEnd = Camera.main.ScreenToWorldPoint(new Vector3((float)(Screen.width / 2) + this.arrowLength * Mathf.Sin(this.targetAngle), (float)(Screen.height / 2) + this.bottomMargin / 2f + this.arrowLength * Mathf.Cos(this.targetAngle), 16f)); this.PointIsOnStage(arrowEnd); )
			{
				float sinAngle = Mathf.Sin(this.targetAngle) * 0.05f;
				float cosAngle = Mathf.Cos(this.targetAngle) * 0.05f;
				Vector3 vector = arrowScreenPoint;
				vector.x = vector.x + sinAngle;
				vector.y = vector.y + cosAngle;
				arrowScreenPoint = vector;
				vector = arrowEnd;
				vector.x = vector.x + sinAngle;
				vector.y = vector.y + cosAngle;
				arrowEnd = vector;
			}
			this.arrowInstance = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("torlenor/ArrowForObjectHint"), arrowScreenPoint, Quaternion.Euler(0f, 0f, rotation * Mathf.Rad2Deg));
			this.arrowInstance.name = "ArrowForObjectHint";
		}
	}

	private void Update()
	{
		if ((this.checkCameraMovement ? this.cam != GameObject.Find("Main Camera").transform.position : false))
		{
			this.checkCameraMovement = false;
			UnityEngine.Object.Destroy(this.arrowInstance);
		}
		if (this.autoDestroy)
		{
			this.currentTime += Time.deltaTime;
			if (this.currentTime > this.autoDestroyTime)
			{
				this.DestroyArrow();
			}
		}
	}

	public void DestroyArrow()
	{
		if (this.arrowInstance != null)
		{
			UnityEngine.Object.Destroy(this.arrowInstance);
			this.autoDestroy = false;
		}
	}

	private bool PointIsOnStage(Vector3 _position)
	{
		Vector3 positionOnScreen = Camera.main.WorldToScreenPoint(_position);
		// Off stage means outside the screen or in its bottom fifth; at height 768 that is below
		// 153 pixels, by integer division.
		if ((positionOnScreen.x < 0f ? true : positionOnScreen.y < (float)(Screen.height / 5) ? true : positionOnScreen.x > (float)Screen.width ? true : positionOnScreen.y > (float)Screen.height))
		{
			return false;
		}
		return true;
	}

	private void OnGUI()
	{
	}
}
