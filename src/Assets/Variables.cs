/*
 * Static settings shared across scenes: mode, side-count range and lives.
 */
using UnityEngine;

public class Variables : MonoBehaviour
{

	public static bool endless;

	public static int DifficultyMin;

	public static int DifficultyMax;

	public static int lives;

}
