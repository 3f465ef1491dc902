/*
 * Shows GameController's score in this object's Text, looked up again every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class score : MonoBehaviour {

	Text textfield;

	void Start ()
	{
		textfield = GetComponent<Text> ();
	}
	void Update()
	{
		textfield.text = "" + GameObject.Find ("Main Camera").GetComponent<GameController> ().score;
	}
}
