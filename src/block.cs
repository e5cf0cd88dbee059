/*
 * Gives a grid block a random colour by setting its sprite and a tag "col1" to "col5", the same
 * strings achivki compares. Each colour uses its alternate sprite until player_level passes that
 * colour's gate. The block is renamed "block"+x+"_"+y so that other code can find it by position
 * with GameObject.Find. Blocks spawned above y 0.1 start hidden, and any still above y 1 after 0.5
 * s are destroyed. Setting the tag to "recolor" makes FixedUpdate run colored again.
 */
using UnityEngine;
using System.Collections;

public class block : MonoBehaviour {
	
	public float col;
	public bool movied;
	public GameObject some_cube;
	public Sprite spr1;
	public Sprite spr2;
	public Sprite spr3;
	public Sprite spr4;
	public Sprite spr5;
	public Sprite spr6;
	public Sprite spr1_;
	public Sprite spr2_;
	public Sprite spr3_;
	public Sprite spr4_;
	public Sprite spr5_;
	public Sprite spr6_;
	public Sprite main_sprite;
	int lvl;
	void Start ()
	{
		colored ();
		if (transform.position.y>0.1f)
		{
			GetComponent<Renderer>().enabled=false;
		}
		StartCoroutine (non ());
		lvl=PlayerPrefs.GetInt ("player_level");
	}
	public static void colored_in ()
	{
		Debug.Log ("Recolor");
	}
	void colored ()
	{
		// The integer overload of Random.Range excludes its upper bound, so col is 0 to 4.
		col = Random.Range (0, 5);
		movied=false;
		if (col==0)
		{
			// Each colour has its own level gate: above 10 for colour 1, 20 for colour 2, and so
			// on up to 50. At level 25, colours 1 and 2 use spr1 and spr2, while colours 3 to 5
			// use their underscore sprites.
			if (PlayerPrefs.GetInt ("player_level")>10)
			{
				main_sprite=spr1;
			}
			else
			{
				main_sprite=spr1_;
			}
			gameObject.tag="col1";
		}
		
		if (col==1)
		{
			if (PlayerPrefs.GetInt ("player_level")>20)
			{
				main_sprite=spr2;
			}
			else
			{
				main_sprite=spr2_;
			}
			gameObject.tag="col2";
		}
		
		if (col==2)
		{
			if (PlayerPrefs.GetInt ("player_level")>30)
			{
				main_sprite=spr3;
			}
			else
			{
				main_sprite=spr3_;
			}
			gameObject.tag="col3";
		}
		
		if (col==3)
		{
			if (PlayerPrefs.GetInt ("player_level")>40)
			{
				main_sprite=spr4;
			}
			else
			{
				main_sprite=spr4_;
			}
			gameObject.tag="col4";
		}
		
		if (col==4)
		{
			if (PlayerPrefs.GetInt ("player_level")>50)
			{
				main_sprite=spr5;
			}
			else
			{
				main_sprite=spr5_;
			}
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
		// Names are built from the float positions, so a search must produce the same string. For
		// example, x 1.7 and y -3.4 give "block1.7_-3.4".
		some_cube=GameObject.Find("block"+transform.position.x+"_"+transform.position.y);
		if (gameObject.name=="first_row_block")
		{
			gameObject.name="block"+transform.position.x+"_"+transform.position.y;
			gameObject.GetComponent<Renderer>().enabled=true;
			gameObject.GetComponent<SpriteRenderer>().sprite=main_sprite;
		}
		gameObject.name="block"+transform.position.x+"_"+transform.position.y;
		
	}
	void FixedUpdate ()
	{
		// colored overwrites the tag, so a single "recolor" tag triggers exactly one recolour.
		if (tag=="recolor")
		{
			colored();
		}
	}
	IEnumerator non ()
	{
		yield return new WaitForSeconds (0.5f);
		// A block that is still above y 1 half a second after spawning is removed.
		if (transform.position.y>1f)
		{
			Destroy (gameObject);
		}
	}
}
