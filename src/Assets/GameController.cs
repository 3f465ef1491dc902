using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
public class GameController : MonoBehaviour {

	public Transform outlineList;
	public Transform shapeList;
	public Transform fieldTrans;
	public GameObject MCamera;

	List<Vector3> ShapePoints	= new List<Vector3>();
	List<Vector3> ShapePoints2	= new List<Vector3>();
	List<GameObject> TargetShape = new List<GameObject>(); 
	List<GameObject> ObjShape  = new List<GameObject>(); 

	float RadiusMin = 1;
	float RadiusMax = 2;
	float BPM = 120;
	float BeatsPerSection = 4;
	float PrevUpdateTime= 0;
	public float CamDist = 5;

	GameObject shape;
	Text text;
	int CurrentAudio = 0;
	public bool levelComplete;

	public int score;

	void Start()
	{
		gameObject.GetComponents<AudioSource>() [0].loop = true;
		gameObject.GetComponents<AudioSource>() [0].Play ();
		transform.position = fieldTrans.position - new Vector3 (0, 0, CamDist);
		GenerateShape ();
		shape = GameObject.Find ("ShapeList");
		PrevUpdateTime = Time.time;
	}

	public void GenerateShape()
	{
		float angle = 0;
		int Sides = Random.Range (Variables.DifficultyMin, Variables.DifficultyMax + 1);
		for(int n = 0; n < Sides; n ++)
		{

			float rad = Random.Range (RadiusMin, RadiusMax);
			angle += 360f / Sides;
			ShapePoints.Add (fieldTrans.position + new Vector3 (rad * Mathf.Cos (Mathf.Deg2Rad * angle), rad * Mathf.Sin (Mathf.Deg2Rad * angle), 0.049f));
			ShapePoints2.Add (fieldTrans.position + new Vector3 (rad * Mathf.Cos (Mathf.Deg2Rad * angle), rad * Mathf.Sin (Mathf.Deg2Rad * angle), -1f));

		}

		for (int x = 0; x < Sides; x++)
		{
			GameObject o = GameObject.CreatePrimitive (PrimitiveType.Cube);
			o.GetComponent<Renderer>().material.color = new Color (0, 0, 0, 0);
			if (x == ShapePoints.Count - 1)
			{
				o.transform.position = Vector3.Lerp (ShapePoints [x], ShapePoints [0], 0.5f);
				o.transform.LookAt (ShapePoints [0]);
				o.transform.localScale = new Vector3 (0.1f, 0.025f, (ShapePoints [x] - ShapePoints [0]).magnitude);
			}
			else
			{
				o.transform.position = Vector3.Lerp (ShapePoints [x], ShapePoints [x + 1], 0.5f);
				o.transform.LookAt (ShapePoints [x + 1]);
				o.transform.localScale = new Vector3 (0.1f, 0.025f, (ShapePoints [x] - ShapePoints [x + 1]).magnitude);
			}
			GameObject Car = GameObject.CreatePrimitive (PrimitiveType.Cube);
			if (x == ShapePoints.Count - 1)
			{
				Car.transform.position = Vector3.Lerp (ShapePoints2 [x], ShapePoints2 [0], 0.5f);
				Car.transform.LookAt (ShapePoints2 [0]);
				Car.transform.localScale = new Vector3 (2, 0, (ShapePoints2 [x] - ShapePoints2 [0]).magnitude);
			}
			else
			{
				Car.transform.position = Vector3.Lerp (ShapePoints2 [x], ShapePoints2 [x + 1], 0.5f);
				Car.transform.LookAt (ShapePoints2 [x + 1]);
				Car.transform.localScale = new Vector3 (2, 0, (ShapePoints2 [x] - ShapePoints2 [x + 1]).magnitude);
			}

			o.GetComponent<Renderer>().material.color = new Color (0, 0, 0, 0);
			Car.GetComponent<Renderer>().material.color = new Color (1, 1, 1, 0);
			o.transform.parent = outlineList;
			Car.transform.parent = shapeList;
			TargetShape.Add (o);
			ObjShape.Add (Car);
		}
		shapeList.Rotate (new Vector3 (0, 0, Random.Range(90, 270)));
	}

	public void ClearList()
	{
		ShapePoints.Clear ();
		ShapePoints2.Clear ();
		TargetShape.Clear ();
		ObjShape.Clear ();
		foreach(Transform child in shapeList)
		{
			Destroy (child.gameObject);
		}
	}

	public void DeleteOutline()
	{
		foreach(Transform child in outlineList)
		{
			Destroy (child.gameObject);
		}
	}

	void FixedUpdate()
	{

		transform.position = fieldTrans.position - new Vector3 (0, 0, CamDist);
			if (Time.time - PrevUpdateTime >= (60 / BPM) * BeatsPerSection)
		{
			Debug.Log ("Time = " + gameObject.GetComponents<AudioSource> () [CurrentAudio].time);
			if (MCamera.GetComponent<CameraMovementScript> ().locked)
			{
				if (score % 16 == 0)
				{
					if (CurrentAudio < 4)
					{

						CurrentAudio++;
						gameObject.GetComponents<AudioSource> () [CurrentAudio - 1].Stop ();
						gameObject.GetComponents<AudioSource> () [CurrentAudio].loop = true;
						gameObject.GetComponents<AudioSource> () [CurrentAudio].Play ();
					}

					Variables.DifficultyMin += 1;
					Variables.DifficultyMax += 1;
					RadiusMin = 1 + (Random.Range(- 0.2f, 0.2f));
					RadiusMax = 2 + (Random.Range(- 0.2f, 0.2f));
				}
			} else {
				if (Variables.lives > 0)
				{
					Variables.lives -= 1;
				}
				if (Variables.lives == 0 && !Variables.endless)
				{
					Application.LoadLevel ("Game Over");
				}
			}

			MCamera.GetComponent<CameraMovementScript> ().locked = false;
			MCamera.GetComponent<GameController>().DeleteOutline();
			MCamera.GetComponent<GameController> ().ClearList ();
			MCamera.GetComponent<GameController> ().GenerateShape ();
			gameObject.GetComponent<Throb>().Rot = 0;
			GameObject.Find ("MainField").GetComponent<ColourChange>().count = 0;

			PrevUpdateTime = Time.time;
		}

	}
}
