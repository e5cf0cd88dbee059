/*
 * Colours a tutorial block the same way as block but with no level gates. It names the block
 * "block_tutor"+x+"_"+y, then overrides the random colour for cells listed by name, so the
 * tutorial board always shows a set pattern. Column x 3.4 from y -1.7 to -6.8 becomes col1, the
 * row y -5.1 at several columns becomes col3, and the cell at 0, -8.5 becomes col5. Blocks above y
 * 0.1 start hidden and are removed after 0.5 s if still above y 1.
 */
using UnityEngine;
using System.Collections;

public class block_tutor : MonoBehaviour {
	
	public float col;
	public bool movied;
	public GameObject some_cube;
	public Sprite spr1;
	public Sprite spr2;
	public Sprite spr3;
	public Sprite spr4;
	public Sprite spr5;
	public Sprite spr6;
	public Sprite main_sprite;
	void Start ()
	{
		colored ();
		if (transform.position.y>0.1f)
		{
			GetComponent<Renderer>().enabled=false;
		}
		StartCoroutine (non ());
	}
	public static void colored_in ()
	{
		Debug.Log ("Recolor");
	}
	void colored ()
	{
		// The upper bound is exclusive, so col is 0 to 4.
		col = Random.Range (0, 5);
		movied=false;
		if (col==0)
		{
			main_sprite=spr1;
			gameObject.tag="col1";
		}
		
		if (col==1)
		{
			main_sprite=spr2;
			gameObject.tag="col2";
		}
		
		if (col==2)
		{
			main_sprite=spr3;
			gameObject.tag="col3";
		}
		
		if (col==3)
		{
			main_sprite=spr4;
			gameObject.tag="col4";
		}
		
		if (col==4)
		{
			main_sprite=spr5;
			gameObject.tag="col5";
		}
		
		if (col==5)
		{
			main_sprite=spr6;
			gameObject.tag="col6";
		}
		
		if (col==6)
		{
			main_sprite=spr6;
			gameObject.GetComponent<Renderer>().material.color=Color.grey;
			gameObject.tag="col7";
		}
		SpriteRenderer some_sprite=gameObject.GetComponent<SpriteRenderer>();
		some_sprite.sprite=main_sprite;
		some_cube=GameObject.Find("block_tutor"+transform.position.x+"_"+transform.position.y);
		if (gameObject.name=="first_row_block")
		{
			gameObject.name="block_tutor"+transform.position.x+"_"+transform.position.y;
			gameObject.GetComponent<Renderer>().enabled=true;
			gameObject.GetComponent<SpriteRenderer>().sprite=main_sprite;
		}
		gameObject.name="block_tutor"+transform.position.x.ToString(System.Globalization.CultureInfo.InvariantCulture)+"_"+transform.position.y.ToString(System.Globalization.CultureInfo.InvariantCulture);
		// These overrides match on the name just built from the position, printed as "3.4", "-5.1"
		// and so on whatever the device's locale.
		if ((gameObject.name=="block_tutor3.4_-1.7") || (gameObject.name=="block_tutor3.4_-3.4") 
		    || (gameObject.name=="block_tutor3.4_-5.1") || (gameObject.name=="block_tutor3.4_-6.8"))
		{
			main_sprite=spr1;
			gameObject.tag="col1";
			some_sprite=gameObject.GetComponent<SpriteRenderer>();
			some_sprite.sprite=main_sprite;
		}
		if ((gameObject.name=="block_tutor1.7_-5.1") || (gameObject.name=="") 
		    || (gameObject.name=="block_tutor5.1_-5.1") || (gameObject.name=="block_tutor6.8_-5.1"))
		{
			main_sprite=spr3;
			gameObject.tag="col3";
			some_sprite=gameObject.GetComponent<SpriteRenderer>();
			some_sprite.sprite=main_sprite;
		}
		if (gameObject.name=="block_tutor0_-8.5")
		{
			main_sprite=spr5;
			gameObject.tag="col5";
			some_sprite=gameObject.GetComponent<SpriteRenderer>();
			some_sprite.sprite=main_sprite;
		}
	}
	/// <summary>
	/// A recolour reruns the whole method, so the listed cells get their set colours back after the
	/// random pick.
	/// </summary>
	void FixedUpdate ()
	{
		if (tag=="recolor")
		{
			colored();
		}
	}
	IEnumerator non ()
	{
		// A block that is still above y 1 half a second after spawning is removed.
		yield return new WaitForSeconds (0.5f);
		if (transform.position.y>1f)
		{
			Destroy (gameObject);
		}
	}
}
