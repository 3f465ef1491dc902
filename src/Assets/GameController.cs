/*
 * Builds a random polygon as a ring of outline cubes plus a copy nearer the camera that the player
 * turns into place. Each round, FixedUpdate rewards a lock, with harder shapes and the next track
 * every 16th point, or takes a life, then rebuilds the shape. The camera follows the field at
 * CamDist, which Throb changes.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
public class GameController : MonoBehaviour {

	public Transform outlineList;
	public Transform shapeList;
	public Transform fieldTrans;
	public GameObject MCamera;

	List<Vector3> OutlinePoints	= new List<Vector3>();
	List<Vector3> ShapePoints	= new List<Vector3>();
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
		// Integer Random.Range excludes its top value, hence the +1: a range of 3 to 4 gives
		// triangles or squares.
		int Sides = Random.Range (Variables.DifficultyMin, Variables.DifficultyMax + 1);
		for(int n = 0; n < Sides; n ++)
		{

			// One radius per vertex feeds both lists, so the copy matches the outline; four sides
			// give angles 90, 180, 270, 360.
			float rad = Random.Range (RadiusMin, RadiusMax);
			angle += 360f / Sides;
			OutlinePoints.Add (fieldTrans.position + new Vector3 (rad * Mathf.Cos (Mathf.Deg2Rad * angle), rad * Mathf.Sin (Mathf.Deg2Rad * angle), 0.049f));
			ShapePoints.Add (fieldTrans.position + new Vector3 (rad * Mathf.Cos (Mathf.Deg2Rad * angle), rad * Mathf.Sin (Mathf.Deg2Rad * angle), -1f));

		}

		for (int x = 0; x < Sides; x++)
		{
			GameObject outlineSide = GameObject.CreatePrimitive (PrimitiveType.Cube);
			outlineSide.GetComponent<Renderer>().material.color = new Color (0, 0, 0, 0);
			// The last side closes the polygon by joining the final vertex to vertex 0.
			if (x == OutlinePoints.Count - 1)
			{
				outlineSide.transform.position = Vector3.Lerp (OutlinePoints [x], OutlinePoints [0], 0.5f);
				outlineSide.transform.LookAt (OutlinePoints [0]);
				// LookAt aims the cube's z axis along the side, so z scale is set to the side's
				// length.
				outlineSide.transform.localScale = new Vector3 (0.1f, 0.025f, (OutlinePoints [x] - OutlinePoints [0]).magnitude);
			}
			else
			{
				outlineSide.transform.position = Vector3.Lerp (OutlinePoints [x], OutlinePoints [x + 1], 0.5f);
				outlineSide.transform.LookAt (OutlinePoints [x + 1]);
				outlineSide.transform.localScale = new Vector3 (0.1f, 0.025f, (OutlinePoints [x] - OutlinePoints [x + 1]).magnitude);
			}
			GameObject shapeSide = GameObject.CreatePrimitive (PrimitiveType.Cube);
			if (x == OutlinePoints.Count - 1)
			{
				shapeSide.transform.position = Vector3.Lerp (ShapePoints [x], ShapePoints [0], 0.5f);
				shapeSide.transform.LookAt (ShapePoints [0]);
				shapeSide.transform.localScale = new Vector3 (2, 0, (ShapePoints [x] - ShapePoints [0]).magnitude);
			}
			else
			{
				shapeSide.transform.position = Vector3.Lerp (ShapePoints [x], ShapePoints [x + 1], 0.5f);
				shapeSide.transform.LookAt (ShapePoints [x + 1]);
				shapeSide.transform.localScale = new Vector3 (2, 0, (ShapePoints [x] - ShapePoints [x + 1]).magnitude);
			}

			outlineSide.GetComponent<Renderer>().material.color = new Color (0, 0, 0, 0);
			shapeSide.GetComponent<Renderer>().material.color = new Color (1, 1, 1, 0);
			outlineSide.transform.parent = outlineList;
			shapeSide.transform.parent = shapeList;
			TargetShape.Add (outlineSide);
			ObjShape.Add (shapeSide);
		}
		// Adds 90 to 269 degrees to the copy's current turn, since the integer range excludes 270.
		shapeList.Rotate (new Vector3 (0, 0, Random.Range(90, 270)));
	}

	/// <summary>
	/// Destroys only the copy's cubes; outline cubes are removed by DeleteOutline.
	/// </summary>
	public void ClearList()
	{
		OutlinePoints.Clear ();
		ShapePoints.Clear ();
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
			// A round lasts 60 / BPM * BeatsPerSection seconds: 60 / 120 * 4 = 2.
			if (Time.time - PrevUpdateTime >= (60 / BPM) * BeatsPerSection)
		{
			Debug.Log ("Time = " + gameObject.GetComponents<AudioSource> () [CurrentAudio].time);
			if (MCamera.GetComponent<CameraMovementScript> ().locked)
			{
				// RaycastScript adds a point per lock, so this runs on the 16th, 32nd and later
				// multiples.
				if (score % 16 == 0)
				{
					// CurrentAudio stops at 4, so AudioSources 0 to 4 are played in turn.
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
				// A round that ends unlocked costs a life; lives stop at 0 and endless mode never
				// loads the game over scene here.
				if (Variables.lives > 0)
				{
					Variables.lives -= 1;
				}
				if (Variables.lives == 0 && !Variables.endless)
				{
					Application.LoadLevel ("Game Over");
				}
			}

			// After either outcome the round is reset: unlock, rebuild the shape, and restart
			// Throb's angle and the field's colour fade.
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
