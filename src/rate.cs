/*
 * Runs a five-star rating widget and a repeat toggle. On each mouse release it casts a ray from
 * the main camera, and the name of the collider it hits picks the action. Touching star n shows
 * filled stars 1 to n and empty stars n+1 to 5. Touching rate_rep flips repeat, swaps the plain
 * and red repeat images, and shifts rate_orb 0.95 units left or right.
 */
using UnityEngine;
using SimpleJSON;

public class rate : MonoBehaviour {

	private GameObject rate_star1, rate_star2, rate_star3, rate_star4, rate_star5,
						rate_star1_e, rate_star2_e, rate_star3_e, rate_star4_e, rate_star5_e, rate_rep, rate_rep_red, rate_orb;
	/// <summary>
	/// hit is public and holds the result of the latest raycast.
	/// </summary>
	public RaycastHit hit;
	private bool repeat;

	void Start () {

		rate_star1=GameObject.Find("rate_star1");
		rate_star2=GameObject.Find("rate_star2");
		rate_star3=GameObject.Find("rate_star3");
		rate_star4=GameObject.Find("rate_star4");
		rate_star5=GameObject.Find("rate_star5");

		rate_star1_e=GameObject.Find("rate_star1_e");
		rate_star2_e=GameObject.Find("rate_star2_e");
		rate_star3_e=GameObject.Find("rate_star3_e");
		rate_star4_e=GameObject.Find("rate_star4_e");
		rate_star5_e=GameObject.Find("rate_star5_e");
		rate_rep=GameObject.Find("rate_rep");
		rate_rep_red=GameObject.Find("rate_rep_red");
		// The empty stars and the red repeat image start hidden; the filled stars keep their scene
		// visibility until a star is touched.
		rate_star1_e.renderer.enabled=false;
		rate_star2_e.renderer.enabled=false;
		rate_star3_e.renderer.enabled=false;
		rate_star4_e.renderer.enabled=false;
		rate_star5_e.renderer.enabled=false;
		rate_rep_red.renderer.enabled=false;
		// When repeat is true, the plain image is showing and the orb sits at its starting x.
		repeat=true;

		rate_orb=GameObject.Find("rate_orb");
	
	}

	void Update () {
	

		// The widget acts on release rather than press, so it responds once per click.
		if (Input.GetMouseButtonUp(0))		
		{
			Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);

			// Physics.Raycast tests 3D colliders only, so stars and buttons need such colliders to
			// respond.
			if (Physics.Raycast (ray, out hit) && hit.collider != null)
			{
				Debug.Log("aa");
				// For every star, exactly one of each filled and empty pair ends up visible; for
				// example, touching rate_star3 shows filled 1–3 and empty 4–5.
				if(hit.collider.name=="rate_star1"){rate_star1.renderer.enabled=true;rate_star2.renderer.enabled=false;
					rate_star3.renderer.enabled=false;	rate_star4.renderer.enabled=false;rate_star5.renderer.enabled=false;
					rate_star1_e.renderer.enabled=false;rate_star2_e.renderer.enabled=true;rate_star3_e.renderer.enabled=true;	
					rate_star4_e.renderer.enabled=true;rate_star5_e.renderer.enabled=true;}
				if(hit.collider.name=="rate_star2"){rate_star1.renderer.enabled=true;rate_star2.renderer.enabled=true;
					rate_star3.renderer.enabled=false;	rate_star4.renderer.enabled=false;rate_star5.renderer.enabled=false;
					rate_star1_e.renderer.enabled=false;rate_star2_e.renderer.enabled=false;rate_star3_e.renderer.enabled=true;	
					rate_star4_e.renderer.enabled=true;rate_star5_e.renderer.enabled=true;}
				if(hit.collider.name=="rate_star3"){rate_star1.renderer.enabled=true;rate_star2.renderer.enabled=true;
					rate_star3.renderer.enabled=true;	rate_star4.renderer.enabled=false;rate_star5.renderer.enabled=false;
					rate_star1_e.renderer.enabled=false;rate_star2_e.renderer.enabled=false;rate_star3_e.renderer.enabled=false;	
					rate_star4_e.renderer.enabled=true;rate_star5_e.renderer.enabled=true;}
				if(hit.collider.name=="rate_star4"){rate_star1.renderer.enabled=true;rate_star2.renderer.enabled=true;
					rate_star3.renderer.enabled=true;	rate_star4.renderer.enabled=true;rate_star5.renderer.enabled=false;
					rate_star1_e.renderer.enabled=false;rate_star2_e.renderer.enabled=false;rate_star3_e.renderer.enabled=false;	
					rate_star4_e.renderer.enabled=false;rate_star5_e.renderer.enabled=true;}
				if(hit.collider.name=="rate_star5"){rate_star1.renderer.enabled=true;rate_star2.renderer.enabled=true;
					rate_star3.renderer.enabled=true;	rate_star4.renderer.enabled=true;rate_star5.renderer.enabled=true;
					rate_star1_e.renderer.enabled=false;rate_star2_e.renderer.enabled=false;rate_star3_e.renderer.enabled=false;	
					rate_star4_e.renderer.enabled=false;rate_star5_e.renderer.enabled=false;}
				if(hit.collider.name=="rate_rep"){
					// The two branches undo each other, so an even number of touches returns the
					// orb and images to where they started.
					if(repeat){rate_rep_red.renderer.enabled=true;rate_rep.renderer.enabled=false;repeat=false;
						rate_orb.transform.position=new Vector3(rate_orb.transform.position.x-0.95f,
						                                        rate_orb.transform.position.y,
						                                        rate_orb.transform.position.z);
					}else{rate_rep_red.renderer.enabled=false;rate_rep.renderer.enabled=true;repeat=true;
						rate_orb.transform.position=new Vector3(rate_orb.transform.position.x+0.95f,
						                                        rate_orb.transform.position.y,
						                                        rate_orb.transform.position.z);}
				}
			}
		}

	}
}
