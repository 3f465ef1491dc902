/*
 * Decides when the shape has been turned into line with the outline; CameraMovementScript calls
 * checkLock each fixed step.
 */
using UnityEngine;
public class RaycastScript : MonoBehaviour {

	GameObject shape;
	GameObject MCamera;
	bool locked;

	void Start()
	{
		shape = GameObject.Find ("ShapeList");
		MCamera = GameObject.Find ("Main Camera");
	}

	public void checkLock()
	{
		int angle = Mathf.RoundToInt(shape.transform.eulerAngles.z);
		locked = MCamera.GetComponent<CameraMovementScript> ().locked;
		if (!locked) {
			// Rounding means z from 358.5 up to 1.5 counts, and a round scores only once since
			// locked blocks repeats.
			if (angle >= 359 || angle <= 1) {
				MCamera.GetComponent<CameraMovementScript> ().locked = true;
				MCamera.GetComponent<GameController> ().DeleteOutline ();
				MCamera.GetComponent<GameController> ().score += 1;
			} else {
				MCamera.GetComponent<CameraMovementScript> ().locked = false;
			}
		}
	}
}
