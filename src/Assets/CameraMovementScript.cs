using UnityEngine;

public class CameraMovementScript : MonoBehaviour
{
	public Transform generateObject;
	public float rotateSpeed = 100.0F;
	public bool locked = false;

	void FixedUpdate ()
	{
		
		if (!locked) {
			float movemouseHor = Input.GetAxis ("Mouse X") * rotateSpeed;
			generateObject.Rotate (new Vector3 (0, 0, -movemouseHor * Time.deltaTime));
		}
		GameObject.Find ("Main Camera").GetComponent<RaycastScript> ().checkLock ();
	}
}
