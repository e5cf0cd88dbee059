/*
 * Drops a block one row, 1.7 units. Update eases it 30% of the remaining distance per frame, and
 * after 0.1 s it snaps to the target and removes itself. Start renames the block to its landing
 * position at once, so searches by name find it where it will end up. A block starting at y 0 also
 * clones first_row_block at y 1.7 with block_burning attached.
 */
using UnityEngine;
using System.Collections;

public class block_down : MonoBehaviour {
	float pos;
	GameObject block;
	block Block;
	public ray Ray;
	public float border;
	int z1;
	int z2;
	float xx1;
	float yy1;
	void Start ()
	{
		pos = transform.position.y;
		Block=GetComponent<block>();
		StartCoroutine (new_name ());
		Ray=GetComponent<ray>();
		// This value is one row step and matches the 1.7 spacing of block positions.
		border=1.7f;
		if (transform.position.y==0)
		{
			GameObject null_blocker=GameObject.Find ("first_row_block");
			null_blocker.GetComponent<Renderer>().enabled=false;
			// The component is added to the template itself before cloning, so the hidden clone
			// carries a disabled renderer and block_burning.
			null_blocker.AddComponent<block_burning>();
			Instantiate (null_blocker, new Vector3 (transform.position.x, border, 0), Quaternion.identity);
		}
		// The name uses the target height: a block at x 0, y 0 becomes "block0_-1.7".
		name="block"+transform.position.x+"_"+(pos-border);
	}
	void Update ()
	{transform.position=Vector3.Lerp (transform.position, new Vector3 (transform.position.x, pos-border,transform.position.z), 0.3f);
	}
	IEnumerator new_name ()
	{
		xx1=-border;
		yy1=-border;

		for (z1 = 0; z1 < 6; z1++) 
		{xx1=z1+border;
			for (z2 = 0; z2 < 8; z2++) 
			{yy1=z2+border;
				if (name=="block"+(z1)+"_"+(-(z2)))
				{
				}
			}
		}
		// The block becomes visible only if it has dropped below y 1 by the end of this wait.
		yield return new WaitForSeconds (0.1f);
		if (transform.position.y<1)
		{
			gameObject.GetComponent<Renderer>().enabled=true;
		}
		transform.position=new Vector3 (transform.position.x, pos-border,transform.position.z);
		Destroy (this);
	}
	void serch()
	{
		if (Block.movied==false)
		{
			this.block=GameObject.Find("block"+(xx1)+"_"+(-yy1+border));
			this.block.AddComponent<block_down>();
		}
		if (Block.movied==true)
		{}
	}
}
