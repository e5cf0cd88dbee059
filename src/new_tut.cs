/*
 * Runs the guided first level, one hint at a time. Start recolors four blocks with gr1, tags them
 * col1, brings them to z -4 and shows the first hint on ttr. FixedUpdate watches ray.steps. Each
 * step value starts its coroutine once, guarded by step_1 to step_3. go2 and go3 restyle further
 * blocks and flash the all-hints image for a second before the next hint. go4 adds time_attack and
 * then removes the hint object and this component.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class new_tut : MonoBehaviour
{
	private GameObject block1;

	private GameObject block2;

	private GameObject block3;

	private GameObject block4;

	private GameObject block5;

	private GameObject block6;

	private GameObject block7;

	private GameObject block8;

	private GameObject block9;

	private GameObject block10;

	private GameObject block11;

	private GameObject block12;

	private GameObject fon_1;

	private GameObject ttr;

	/// <summary>
	/// Each flag is set the first time ray.steps reaches its value, so FixedUpdate starts that
	/// step's coroutine only once.
	/// </summary>
	private bool step_1;

	private bool step_2;

	private bool step_3;

	/// <summary>
	/// Hint sprites shown on ttr: hint_1 at the start, hint_2 after step 1, hint_3 after step 2.
	/// hint_all is shown for one second between them.
	/// </summary>
	private Sprite hint_1;

	private Sprite hint_2;

	private Sprite hint_3;

	private Sprite hint_all;

	private void Start()
	{
		Debug.Log("start new tut");
		this.block1 = GameObject.Find("block" + 1.7f + "_" + -5.1f);
		this.block2 = GameObject.Find("block" + 3.4f + "_" + -5.1f);
		this.block3 = GameObject.Find("block" + 5.1f + "_" + -5.1f);
		this.block4 = GameObject.Find("block" + 6.8f + "_" + -5.1f);
		Sprite gr1 = (Sprite)Resources.Load("gr1", typeof(Sprite));
		this.block1.GetComponent<SpriteRenderer>().sprite = gr1;
		this.block2.GetComponent<SpriteRenderer>().sprite = gr1;
		this.block3.GetComponent<SpriteRenderer>().sprite = gr1;
		this.block4.GetComponent<SpriteRenderer>().sprite = gr1;
		this.block1.tag = "col1";
		this.block2.tag = "col1";
		this.block3.tag = "col1";
		this.block4.tag = "col1";
		// z = -4 draws these blocks in front of the others, and in front of the hint at z -3.
		this.block1.transform.position = new Vector3(this.block1.transform.position.x, this.block1.transform.position.y, -4f);
		this.block2.transform.position = new Vector3(this.block2.transform.position.x, this.block2.transform.position.y, -4f);
		this.block3.transform.position = new Vector3(this.block3.transform.position.x, this.block3.transform.position.y, -4f);
		this.block4.transform.position = new Vector3(this.block4.transform.position.x, this.block4.transform.position.y, -4f);
		this.hint_1 = (Sprite)Resources.Load("tutor/tutor_4_back", typeof(Sprite));
		this.hint_2 = (Sprite)Resources.Load("tutor/tutor_3_back", typeof(Sprite));
		this.hint_3 = (Sprite)Resources.Load("tutor/tutor_6_back", typeof(Sprite));
		this.hint_all = (Sprite)Resources.Load("tutor/tutor_all_back", typeof(Sprite));
		this.ttr = GameObject.Find("ttr");
		this.ttr.GetComponent<SpriteRenderer>().sprite = this.hint_1;
		this.ttr.transform.position = new Vector3(4.25f, -4.2f, -3f);
	}

	private void FixedUpdate()
	{
		// ray.steps is polled on every physics tick, so each step reacts within one FixedUpdate of
		// the counter changing.
		if (GetComponent<ray>().steps == 1 && !this.step_1)
		{
			this.step_1 = true;
			StartCoroutine(this.go2());
		}
		if (GetComponent<ray>().steps == 2 && !this.step_2)
		{
			this.step_2 = true;
			StartCoroutine(this.go3());
		}
		if (GetComponent<ray>().steps == 3 && !this.step_3)
		{
			this.step_3 = true;
			StartCoroutine(this.go4());
		}
	}

	private IEnumerator go2()
	{
		Debug.Log("tutu 1");
		this.block5 = GameObject.Find("block" + 3.4f + "_" + -6.8f);
		this.block6 = GameObject.Find("block" + 3.4f + "_" + -3.4f);
		this.block7 = GameObject.Find("block" + 3.4f + "_" + -1.7f);
		this.block8 = GameObject.Find("block" + 3.4f + "_" + 0f);
		Sprite b1 = (Sprite)Resources.Load("b1", typeof(Sprite));
		if (this.block5 != null)
		{
			this.block5.GetComponent<SpriteRenderer>().sprite = b1;
			this.block5.tag = "col2";
			this.block5.transform.position = new Vector3(this.block5.transform.position.x, this.block5.transform.position.y, -4f);
		}
		if (this.block6 != null)
		{
			this.block6.GetComponent<SpriteRenderer>().sprite = b1;
			this.block6.tag = "col2";
			this.block6.transform.position = new Vector3(this.block6.transform.position.x, this.block6.transform.position.y, -4f);
		}
		if (this.block7 != null)
		{
			this.block7.GetComponent<SpriteRenderer>().sprite = b1;
			this.block7.tag = "col2";
			this.block7.transform.position = new Vector3(this.block7.transform.position.x, this.block7.transform.position.y, -4f);
		}
		if (this.block8 != null)
		{
			this.block8.GetComponent<SpriteRenderer>().sprite = b1;
			this.block8.tag = "col2";
			this.block8.transform.position = new Vector3(this.block8.transform.position.x, this.block8.transform.position.y, -4f);
		}
		yield return new WaitForSeconds(0.1f);
		this.ttr.GetComponent<SpriteRenderer>().sprite = this.hint_all;
		yield return new WaitForSeconds(1f);
		this.ttr.GetComponent<SpriteRenderer>().sprite = this.hint_2;
		// Applies the b1 sprite and col2 tag again once the one-second hint flash has finished.
		if (this.block5 != null)
		{
			this.block5.GetComponent<SpriteRenderer>().sprite = b1;
			this.block5.tag = "col2";
		}
		if (this.block6 != null)
		{
			this.block6.GetComponent<SpriteRenderer>().sprite = b1;
			this.block6.tag = "col2";
		}
		if (this.block7 != null)
		{
			this.block7.GetComponent<SpriteRenderer>().sprite = b1;
			this.block7.tag = "col2";
		}
		if (this.block8 != null)
		{
			this.block8.GetComponent<SpriteRenderer>().sprite = b1;
			this.block8.tag = "col2";
		}
	}

	private IEnumerator go3()
	{
		Debug.Log("tutu 2");
		yield return new WaitForSeconds(0.1f);
		this.ttr.GetComponent<SpriteRenderer>().sprite = this.hint_all;
		yield return new WaitForSeconds(1f);
		this.ttr.GetComponent<SpriteRenderer>().sprite = this.hint_3;
		this.block9 = GameObject.Find("block" + 1.7f + "_" + -1.7f);
		// block10 and block11 have the same names as block7 and block6 from go2, so those two
		// blocks change from col2 to col5 here.
		this.block10 = GameObject.Find("block" + 3.4f + "_" + -1.7f);
		this.block11 = GameObject.Find("block" + 3.4f + "_" + -3.4f);
		this.block12 = GameObject.Find("block" + 5.1f + "_" + -3.4f);
		Sprite r1 = (Sprite)Resources.Load("r1", typeof(Sprite));
		if (this.block9 != null)
		{
			this.block9.transform.position = new Vector3(this.block9.transform.position.x, this.block9.transform.position.y, -4f);
			this.block9.tag = "col5";
			this.block9.GetComponent<SpriteRenderer>().sprite = r1;
		}
		if (this.block10 != null)
		{
			this.block10.transform.position = new Vector3(this.block10.transform.position.x, this.block10.transform.position.y, -4f);
			this.block10.tag = "col5";
			this.block10.GetComponent<SpriteRenderer>().sprite = r1;
		}
		if (this.block11 != null)
		{
			this.block11.transform.position = new Vector3(this.block11.transform.position.x, this.block11.transform.position.y, -4f);
			this.block11.tag = "col5";
			this.block11.GetComponent<SpriteRenderer>().sprite = r1;
		}
		if (this.block12 != null)
		{
			this.block12.transform.position = new Vector3(this.block12.transform.position.x, this.block12.transform.position.y, -4f);
			this.block12.tag = "col5";
			this.block12.GetComponent<SpriteRenderer>().sprite = r1;
		}
	}

	private IEnumerator go4()
	{
		Debug.Log("tutu 3");
		// time_attack is added to this same GameObject. Destroying this component afterwards stops
		// the FixedUpdate polling.
		gameObject.AddComponent<time_attack>();
		yield return new WaitForSeconds(0.1f);
		Destroy(this.ttr);
		Destroy(this);
	}
}
