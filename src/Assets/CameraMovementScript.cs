using UnityEngine;

public class CameraMovementScript : MonoBehaviour
{
	public Transform generateObject;
	public float rotateSpeed = 100.0F;
	public bool locked = false;
	float mouseMoved = 0;

	// the mouse's moves are summed each frame and turn the shape at the next fixed step
	void Update ()
	{
		mouseMoved += Input.GetAxis ("Mouse X");
	}

	/// <summary>
	/// Applies the summed mouse movement once, then clears it, so mouse movement made while locked
	/// is dropped, not saved.
	/// </summary>
	void FixedUpdate ()
	{
		
		if (!locked) {
			float movemouseHor = mouseMoved * rotateSpeed;
			generateObject.Rotate (new Vector3 (0, 0, -movemouseHor * Time.deltaTime));
		}
		mouseMoved = 0;
		GameObject.Find ("Main Camera").GetComponent<RaycastScript> ().checkLock ();
	}
}
