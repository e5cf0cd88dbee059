/*
 * Shows the running score as digit sprites and, once the round is marked finished, moves it to a
 * second set of digit slots. FixedUpdate steps a displayed value toward ray.scores, turns it into
 * a string and, reading from the last character, copies each digit's sprite from a scene object
 * named by that digit into score1 to score7, then places the plaque by digit count. When
 * ray.finished2 is set, it clears those slots and starts fin, which after 1.3 seconds fills
 * score_fin_1 to score_fin_7 from objects named f plus the digit.
 */
using UnityEngine;
using System.Collections;

public class score_numbers : MonoBehaviour {
	public GameObject num1;
	public GameObject num2;
	public GameObject num3;
	public GameObject num4;
	public GameObject num5;
	public GameObject num6;
	public GameObject num7;
	public GameObject num8;
	public GameObject number1;
	public GameObject number2;
	public GameObject number3;
	public GameObject number4;
	public GameObject number5;
	public GameObject number6;
	public GameObject number7;
	private float scores;
	private float scores2;
	private float xx;
	public ray Ray;
	
	private GameObject s0;
	private GameObject s1;
	private GameObject s2;
	private GameObject s3;
	private GameObject s4;
	private GameObject s5;
	private GameObject s6;
	private GameObject s7;
	private GameObject score_plashka;

	private GameObject score_plashka_fin;
	private bool change;
	private bool final;
	private string str;
	private string str1;
	private string str2;
	private string str3;
	private string str4;
	private string str5;
	private string str6;
	private string str7;


	// Use this for initialization
	void Start () {
		// Slots are found once by name; number1 and num1 hold the ones digit, number7 and num7 the
		// seventh digit from the right.
		Ray = gameObject.GetComponent<ray>();
		number1 = GameObject.Find("score1");
		number2 = GameObject.Find("score2");
		number3 = GameObject.Find("score3");
		number4 = GameObject.Find("score4");
		number5 = GameObject.Find("score5");
		number6 = GameObject.Find("score6");
		number7 = GameObject.Find("score7");
		
		num1 = GameObject.Find("score_fin_1");
		num2 = GameObject.Find("score_fin_2");
		num3 = GameObject.Find("score_fin_3");
		num4 = GameObject.Find("score_fin_4");
		num5 = GameObject.Find("score_fin_5");
		num6 = GameObject.Find("score_fin_6");
		num7 = GameObject.Find("score_fin_7");
		
		score_plashka = GameObject.Find("score_plashka");
		score_plashka_fin = GameObject.Find("score_plashka_fin");
		
	}
	
	void FixedUpdate() {
		
		// The displayed value climbs by 5 per fixed step and drops straight to the target when
		// above it, so climbing can overshoot briefly: shown 10 with target 12 becomes 15, then 12
		// on the next step.
		scores2 = Ray.scores;
		
		if(scores<scores2){
			scores = scores + 5;
		}else if(scores>scores2){
			scores = scores2;
		}
		
		// str is refreshed every fixed step in both branches, and fin reads whatever it holds once
		// its delay ends.
		str = scores.ToString();
		if(Ray.finished2 == false){
			final = false;	
			// A zero score draws no digit and leaves xx as it was; each later test overwrites xx,
			// so the plaque x comes from the digit count, e.g. 345 gives 4.94.
			if(str.Length>0 && scores!=0){
				str1 = str[str.Length-1].ToString();
				s1 = GameObject.Find(str1);
				number1.GetComponent<SpriteRenderer>().sprite = this.s1.GetComponent<SpriteRenderer>().sprite;
				xx = 4.462f;
			} 
			if(str.Length>1){
				str2 = str[str.Length-2].ToString();
				s2 = GameObject.Find(str2);
				number2.GetComponent<SpriteRenderer>().sprite = s2.GetComponent<SpriteRenderer>().sprite;
				xx = 4.677f;
			} 
			
			if(str.Length>2){
				str3 = str[str.Length-3].ToString();
				s3 = GameObject.Find(str3);
				number3.GetComponent<SpriteRenderer>().sprite = s3.GetComponent<SpriteRenderer>().sprite;
				xx = 4.94f;
			} 
			
			if(str.Length>3){
				str4 = str[str.Length-4].ToString();
				s4 = GameObject.Find(str4);
				number4.GetComponent<SpriteRenderer>().sprite = s4.GetComponent<SpriteRenderer>().sprite;
				xx = 5.18f;
			} 
			
			if(str.Length>4){
				str5 = str[str.Length-5].ToString();
				s5 = GameObject.Find(str5);
				number5.GetComponent<SpriteRenderer>().sprite = s5.GetComponent<SpriteRenderer>().sprite;
				xx = 5.4f;
			}
			
			if(str.Length>5){
				str6 = str[str.Length-6].ToString();
				s6 = GameObject.Find(str6);
				number6.GetComponent<SpriteRenderer>().sprite = s6.GetComponent<SpriteRenderer>().sprite;
				xx = 5.62f;
			}

			if(str.Length>6){
				str7 = str[str.Length-7].ToString();
				s7 = GameObject.Find(str7);
				number7.GetComponent<SpriteRenderer>().sprite = s7.GetComponent<SpriteRenderer>().sprite;
				xx = 5.85f;
			}

			score_plashka.transform.position = new Vector3(this.xx,score_plashka.transform.position.y,score_plashka.transform.position.z);
			
			// While the round runs, the final slots are kept blank.
			num1.GetComponent<SpriteRenderer>().sprite = null;
			num2.GetComponent<SpriteRenderer>().sprite = null;
			num3.GetComponent<SpriteRenderer>().sprite = null;
			num4.GetComponent<SpriteRenderer>().sprite = null;
			num5.GetComponent<SpriteRenderer>().sprite = null;
			num6.GetComponent<SpriteRenderer>().sprite = null;
			num7.GetComponent<SpriteRenderer>().sprite = null;
		} else {

			
			
			// The running digits are blanked while final is false; fin sets final true after its
			// delay.
			if(final == false){
				
				StartCoroutine(fin());
				number1.GetComponent<SpriteRenderer>().sprite = null;
				number2.GetComponent<SpriteRenderer>().sprite = null;
				number3.GetComponent<SpriteRenderer>().sprite = null;
				number4.GetComponent<SpriteRenderer>().sprite = null;
				number5.GetComponent<SpriteRenderer>().sprite = null;
				number6.GetComponent<SpriteRenderer>().sprite = null;
				number7.GetComponent<SpriteRenderer>().sprite = null;
			}

			// A zero score blanks every slot in both sets, including any that fin has already
			// drawn.
			if(Ray.scores == 0){
				num1.GetComponent<SpriteRenderer>().sprite = null;
				num2.GetComponent<SpriteRenderer>().sprite = null;
				num3.GetComponent<SpriteRenderer>().sprite = null;
				num4.GetComponent<SpriteRenderer>().sprite = null;
				num5.GetComponent<SpriteRenderer>().sprite = null;
				num6.GetComponent<SpriteRenderer>().sprite = null;
				num7.GetComponent<SpriteRenderer>().sprite = null;
				number1.GetComponent<SpriteRenderer>().sprite = null;
				number2.GetComponent<SpriteRenderer>().sprite = null;
				number3.GetComponent<SpriteRenderer>().sprite = null;
				number4.GetComponent<SpriteRenderer>().sprite = null;
				number5.GetComponent<SpriteRenderer>().sprite = null;
				number6.GetComponent<SpriteRenderer>().sprite = null;
				number7.GetComponent<SpriteRenderer>().sprite = null;
				
				
				
			}
		}
		
		
		
	}
	
	/// <summary>
	/// Mirrors the running layout with f-prefixed digit objects and its own x steps; for 1234 it
	/// sets num1 to num4 from f4, f3, f2 and f1 and puts score_plashka_fin at x 7.36 with fixed y
	/// and z.
	/// </summary>
	IEnumerator fin() {
		yield return new WaitForSeconds(1.3f);

		
		
		if(str.Length>0 && scores!=0){
			str1 = str[str.Length-1].ToString();
			s1 = GameObject.Find("f"+str1);
			num1.GetComponent<SpriteRenderer>().sprite = s1.GetComponent<SpriteRenderer>().sprite;
			xx = 6.54f;
		} 
		if(str.Length>1){
			str2 = str[str.Length-2].ToString();
			s2 = GameObject.Find("f"+str2);
			num2.GetComponent<SpriteRenderer>().sprite = s2.GetComponent<SpriteRenderer>().sprite;
			xx = 6.84f;
		} 
		
		if(str.Length>2){
			str3 = str[str.Length-3].ToString();
			s3 = GameObject.Find("f"+str3);
			num3.GetComponent<SpriteRenderer>().sprite = s3.GetComponent<SpriteRenderer>().sprite;
			xx = 7.2f;
		} 
		
		if(str.Length>3){
			str4 = str[str.Length-4].ToString();
			s4 = GameObject.Find("f"+str4);
			num4.GetComponent<SpriteRenderer>().sprite = s4.GetComponent<SpriteRenderer>().sprite;
			xx = 7.36f;
		} 
		
		if(str.Length>4){
			str5 = str[str.Length-5].ToString();
			s5 = GameObject.Find("f"+str5);
			num5.GetComponent<SpriteRenderer>().sprite = s5.GetComponent<SpriteRenderer>().sprite;
			xx = 7.66f;
		}
		
		if(str.Length>5){
			str6 = str[str.Length-6].ToString();
			s6 = GameObject.Find("f"+str6);
			num6.GetComponent<SpriteRenderer>().sprite = s6.GetComponent<SpriteRenderer>().sprite;
			xx = 7.8f;
		}
		
		if(str.Length>6){
			str7 = str[str.Length-7].ToString();
			s7 = GameObject.Find("f"+str7);
			num7.GetComponent<SpriteRenderer>().sprite = s7.GetComponent<SpriteRenderer>().sprite;
			xx = 8.15f;
		}
		
		this.score_plashka_fin.transform.position = new Vector3(this.xx,4.651885f,2.137278f);


		
		// Setting final stops FixedUpdate from blanking the running slots and starting fin again.
		final = true;
	}
}
