/*
 * Runs the HUD for a step-limited round: it reads the step limit, target score and two star
 * thresholds from the ray component on the same object, draws the remaining steps as two digit
 * sprites, and slides two masks so one bar follows steps used and the other follows score against
 * the thresholds. Update draws the digits and checks for the end; FixedUpdate moves the masks,
 * scrolls the bar and fires star bursts. At the step limit, finish hides the bars, sets flags on
 * ray and removes this component.
 */
using UnityEngine;

public class score_challenge : MonoBehaviour {
	public ray Ray;
	private float steps_left;
	private float mask_1_shift;
	private float mask_2_x;
	public int round_steps;
	public int round_scores;
	public GameObject bar;
	public GameObject mask_1;
	public GameObject mask_2;	
	private GameObject brogressbar;
	private GameObject progressbar_back;
	private GameObject progressbar_stroke;
	private GameObject timebar_glow;
	public string str1;
	public string str2;
	private float color_time;
	public bool finished;
	public bool kill_game2;
	public bool killme;
	private int star2;
	private int star3;
	private int star_anim;
	private GameObject star_anim_template;
	public GameObject number_1;
	public GameObject nn1;
	public GameObject number_2;
	public GameObject nn2;

	// Use this for initialization
	void Start () {
	
		Debug.Log("score_challenge is Started");


		Ray = gameObject.GetComponent<ray>();
		round_steps = this.Ray.round_steps;
		round_scores = this.Ray.round_score;


		GameObject bar_blue = GameObject.Find("bar_blue");
		bar = GameObject.Find("bar");
		bar.GetComponent<SpriteRenderer>().sprite = bar_blue.GetComponent<SpriteRenderer>().sprite;
		this.mask_1 = GameObject.Find("mask_1");
		this.mask_2 = GameObject.Find("mask_2");

		this.mask_1.transform.position = new Vector3 (6.733666f, -10f, 5.8f);
		this.mask_2.transform.position = new Vector3 (4.193683f, 2.952206f, 5.8f);

		brogressbar = GameObject.Find("brogressbar");
		progressbar_back = GameObject.Find("progressbar_back");
		progressbar_stroke = GameObject.Find("progressbar_stroke");
		timebar_glow = GameObject.Find("timebar_glow");
		bar.renderer.enabled = true;
		brogressbar.renderer.enabled = true;


		progressbar_back.renderer.enabled = true;
		progressbar_stroke.renderer.enabled = true;
		color_time = 0f;

		star2 = Ray.star_2;
		star3 = Ray.star_3;

		bar.transform.position = new Vector3(13.9f,bar.transform.position.y,bar.transform.position.z);
		mask_2_x = 4.65f;
		bar.gameObject.renderer.material.color = Color.white;

		this.star_anim = 0;

		star_anim_template = GameObject.Find("star_anim");
		number_1 = GameObject.Find("step_number_1");
		number_2 = GameObject.Find("step_number_2");



	}
	
	// Update is called once per frame
	void Update () {


		// Digits fill right to left: a two-character count takes both digits from the step_
		// objects, otherwise number_1 gets the last character and number_2 the square sprite. For
		// example 12 left shows step_2 and step_1; 7 left shows step_7 and square.
		this.str1 = (this.round_steps - this.Ray.steps).ToString();
		if(str1.Length == 2){
			
			string nnn1 = this.str1[this.str1.Length-1].ToString();
			string nnn2 =this.str1[this.str1.Length-2].ToString();
			this.nn1 = GameObject.Find("step_"+nnn1);
			this.nn2 = GameObject.Find("step_"+nnn2);
			number_1.GetComponent<SpriteRenderer>().sprite = nn1.GetComponent<SpriteRenderer>().sprite;
			number_2.GetComponent<SpriteRenderer>().sprite = nn2.GetComponent<SpriteRenderer>().sprite;
		}else {
			this.nn1 = GameObject.Find("step_"+this.str1[this.str1.Length-1].ToString());
			this.nn2 = GameObject.Find("square");
			number_1.GetComponent<SpriteRenderer>().sprite = nn1.GetComponent<SpriteRenderer>().sprite;
			number_2.GetComponent<SpriteRenderer>().sprite = nn2.GetComponent<SpriteRenderer>().sprite;
		}


		// str2 is the score still needed, floored at zero once the target is passed.
		if(this.round_scores - this.Ray.scores < 0){
			this.str2 = 0.ToString();
		} else {
			this.str2 = (this.round_scores - this.Ray.scores).ToString();
		}

		if(round_steps == Ray.steps){
			finish();
		}

		if(kill_game2){
			kill();
			kill_game2 =false;
		}
	}
	
	void FixedUpdate (){
		if(killme){
			kill();
		}

		// mask_1 eases toward its target using the mask_1_shift from the previous fixed step,
		// since the shift is recomputed further down.
		this.mask_2.transform.position = Vector3.Lerp(this.mask_2.transform.position, new Vector3(mask_2_x, 2.952206f, 5.8f),Time.deltaTime*5);
		this.mask_1.transform.position = Vector3.Lerp(this.mask_1.transform.position, new Vector3(6.733666f + mask_1_shift, -10f, 5.8f),Time.deltaTime);
		// Each tier maps score into its own x band: below target 4.65 to 5.9, target to star2 7.55
		// to 8.8, star2 to star3 10.55 to 11.8, and 13.5 at star3, rising to a cap of 14. With
		// star2 100, star3 200 and 150 points, x is 10.55 + 0.0125*50 = 11.175. star_anim only
		// rises, so each 20-star burst fires at most once, and jumping past star3 in one step
		// fires only the third.
		if(Ray.scores > star3 || Ray.scores == star3){
			mask_2_x = 12.25f + 1.25f/(star3 - star2) * (Ray.scores - star2);
			if(mask_2_x > 14){
				mask_2_x = 14;
			}
			if(this.star_anim < 3){
				this.star_anim = 3;
				Debug.Log("animat 3");
				for(int i = 0; i < 20; i++){
					Instantiate(star_anim_template, new Vector3(7.258554f,2.780378f,0f), Quaternion.identity);
				}
			}
		} else if(Ray.scores > star2 || Ray.scores == star2){
			mask_2_x = 10.55f + 1.25f/(star3-star2) * (Ray.scores - star2);
			if(this.star_anim < 2){
				this.star_anim = 2;
				Debug.Log("animat 2");
				for(int i = 0; i < 20; i++){
					Instantiate(star_anim_template, new Vector3(4.258554f,2.780378f,0f), Quaternion.identity);
				}
			}
		} else if(Ray.scores > round_scores || Ray.scores == round_scores){
			mask_2_x = 7.55f + 1.25f/(star2-round_scores) * (Ray.scores - round_scores);
			if(this.star_anim == 0){
				this.star_anim = 1;
				Debug.Log("animat 1");
				for(int i = 0; i < 20; i++){
					Instantiate(star_anim_template, new Vector3(1.258554f,2.780378f,0f), Quaternion.identity);
				}
			}
		} else {
			mask_2_x = 4.65f + 1.25f/round_scores*Ray.scores;
		}
		// The shift goes from 0 to 10 as steps are used: round_steps 20 with 5 steps used gives
		// steps_left 15 and a shift of 10 - 0.5*15 = 2.5.
		steps_left = round_steps - Ray.steps;
		mask_1_shift = 10f - 10f / round_steps * steps_left;

		// The bar scrolls 0.1 left per fixed step and wraps back to its start x of 13.9 once past
		// -5.3.
		bar.transform.position = new Vector3(bar.transform.position.x -0.1f,bar.transform.position.y,bar.transform.position.z);

		if(bar.transform.position.x < -5.300487){
			bar.transform.position = new Vector3(13.9f,bar.transform.position.y,bar.transform.position.z);
		}
		
		if(this.mask_1.transform.position.x > 4.42){
			this.timebar_glow.renderer.enabled = true;
		}
		
	}
				

	/// <summary>
	/// The finished flag sets the ray flags only once; Destroy removes just this component, leaving
	/// the GameObject and ray in place.
	/// </summary>
	void finish(){
		bar.renderer.enabled = false;
		brogressbar.renderer.enabled = false;
		progressbar_back.renderer.enabled = false;
		progressbar_stroke.renderer.enabled = false;
		timebar_glow.renderer.enabled = false;
		Ray.clicked_block = true;
		if(finished == false){
			Ray.finished = true;
			Debug.Log("finish");
			finished = true;
			Ray.finished_game_3 = true;
		}
		Destroy(this);
		Debug.Log("script die score");
	}

	void kill(){
		Destroy(this);
		Debug.Log("script die score");
	}
}
