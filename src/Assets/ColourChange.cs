/*
 * Fades the renderer's colour through three blends in turn, blue to cyan, green to red and red to
 * blue, using count, which rises 0.01 per frame, as the blend fraction.
 */
using UnityEngine;

public class ColourChange : MonoBehaviour {

	bool colourChange = true;
	bool colourChange2;
	bool colourChange3;
	Color32 newCol = new Color32(  0,   0, 255, 255);
	public float count;

	void Update ()
	{

		if (colourChange) { newCol = Color32.Lerp (new Color32 (0, 0, 255, 255), new Color32 (0, 255, 255, 255), count); }
		if (colourChange2) { newCol = Color32.Lerp (new Color32 (0, 255, 0, 255), new Color32 (255, 0, 0, 255), count); }
		if (colourChange3) { newCol = Color32.Lerp (new Color32 (255, 0, 0, 255), new Color32 (0, 0, 255, 255), count); }

		// At count 1 the next flag is set and count is reset, but this frame's colour still came
		// from the old blend.
		if (count >= 1) {
			if (colourChange) {
				colourChange = false;
				colourChange2 = true;
				count = 0;
			}
			else if(colourChange2) {
				colourChange2 = false;
				colourChange3 = true;
				count = 0;
			}
			else if(colourChange3) {
				colourChange3 = false;
				colourChange = true;
				count = 0;
			}

		}

		GetComponent<Renderer>().material.color = newCol;

		count = count + 0.01f;
	}

}
