using UnityEngine;

public class Throb : MonoBehaviour {

	public float rotChange;
	public float Rot;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update ()
	{
		Rot += rotChange;
		// CamDist swings between 5.5 and 6.5 as Rot advances in degrees.
		GameObject.Find ("Main Camera").GetComponent<GameController>().CamDist = 6 + (Mathf.Sin (Mathf.Deg2Rad * Rot))*0.5f;
	}
}
