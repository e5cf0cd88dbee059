/*
 * Builds a 6×6 grid of block copies whenever start is set, spaced by Ray.border. Ray.clicked_block
 * stays true during the build and for 0.1 s after it.
 */
using System.Collections;
using UnityEngine;

public class desk : MonoBehaviour {

	public int i;
	public int j;
	public float x;
	public float y;
	public GameObject block;
	
	public bool start;
	
	public ray Ray;
	public float border;
	void Start ()
	{
		Ray = GetComponent<ray>();
		Ray.clicked_block = true;
		x = 0f;
		y = 0f;
		i = 0;
		j = 0;

		border = Ray.border;
	
	}
	
	void FixedUpdate ()
	{
		if (start)
		{
			StartCoroutine(GenBoard());
			
			start = false;
			
		}
	}
	
	
	IEnumerator GenBoard ()
	{
		Ray.clicked_block = true;
		for(i=0; i<6; i++)
		{
			for(j=0; j<6; j++)
			{
				// Renaming the prefab before Instantiate gives each copy the name "block_i_j" with
				// Unity's "(Clone)" suffix.
				block.name = "block_"+ i +"_"+ j;
				Instantiate(block, new Vector3(x, y, 0), Quaternion.identity);
				x = x + border;
			}
			// With border 1, row 0 fills x 0..5 at y 0, and row 1 sits at y -1.
			x = 0;
			y = y - border;
		}
		
		yield return new WaitForSeconds(0.1f);
		Ray.clicked_block = false;
		
		// Resetting y lets the next build start again from the top.
		y = 0;
	}
}
