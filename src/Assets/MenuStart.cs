/*
 * Menu button handlers: each plays the shared click sound, then sets the static Variables for a
 * mode and loads a scene. Classic difficulties set lives and the side-count range, while endless
 * mode sets the range and the endless flag only.
 */
using UnityEngine;
public class MenuStart : MonoBehaviour {

	AudioSource click;
	GameObject MCamera;

	void Start()
	{
		click = GameObject.Find ("SoundPlayer").GetComponent<AudioSource>();
	}

	public void StartGame()
	{
		this.click.Play ();

		Variables.endless = true;
		Variables.DifficultyMax = 4;
		Variables.DifficultyMin = 3;
		Application.LoadLevel ("Scene1");
	}

	public void StartGameEasy()
	{

		this.click.Play ();

		Variables.endless = false;
		Variables.lives = 10;
		Variables.DifficultyMin = 3;
		Variables.DifficultyMax = 4;
		Application.LoadLevel ("Scene1");
	}

	public void StartGameMedium()
	{

		this.click.Play ();

		Variables.endless = false;
		Variables.lives = 5;
		Variables.DifficultyMin = 5;
		Variables.DifficultyMax = 8;
		Application.LoadLevel ("Scene1");
	}

	public void StartGameHard()
	{

		this.click.Play ();

		Variables.endless = false;
		Variables.lives = 3;
		// Hard draws 8 to 13 sides, since GameController includes DifficultyMax.
		Variables.DifficultyMin = 8;
		Variables.DifficultyMax = 13;
		Application.LoadLevel ("Scene1");
	}

	public void ClassicMode()
	{

		this.click.Play ();

		Application.LoadLevel ("DiffSelect");
	}
	public void BacktoMain()
	{

		this.click.Play ();

		Application.LoadLevel ("startmenu");
	}
	public void QuitGame()
	{

		this.click.Play ();

		Application.Quit ();
	}
}
