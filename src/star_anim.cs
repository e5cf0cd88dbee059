/*
 * Animates one star particle: it picks one of three sprites, pushes itself with a random force
 * every frame, spins and fades out, then destroys its GameObject after 3 seconds unless it is
 * named star_anim, which keeps the scene template that copies are made from.
 */
using UnityEngine;
using System.Collections;

public class star_anim : MonoBehaviour {

	public Sprite star_anim_1;
	public Sprite star_anim_2;
	public Sprite star_anim_3;
	private int force_x;
	private int force_y;
	private Color c1;
	private Color c2;
	private float alpha;

	
	// Use this for initialization
	void Start () {
		// Range(0,4) gives 0 to 3, so both 0 and 3 pick star_anim_3.
		int s = Random.Range(0,4);
		if(s == 1){
			gameObject.GetComponent<SpriteRenderer>().sprite = this.star_anim_1;
		}else if(s == 2){
			gameObject.GetComponent<SpriteRenderer>().sprite = this.star_anim_2;
		}else{
			gameObject.GetComponent<SpriteRenderer>().sprite = this.star_anim_3;
		}

		this.force_x = Random.Range(-10,10);
		this.force_y = Random.Range(-10,10);
		this.alpha = 1;
		StartCoroutine (kill());
		this.gameObject.renderer.material.color = new Color (gameObject.renderer.material.color.r,gameObject.renderer.material.color.g,gameObject.renderer.material.color.b,1f);

	}
	
	// Update is called once per frame
	void Update () {
		// Alpha drops 0.035 per frame, going below zero after about 29 frames, and is then held at
		// 0.
		if(alpha < 0){
			alpha = 0;
		}else {
			alpha = alpha - 0.035f;
		}
		this.gameObject.renderer.material.color = new Color (gameObject.renderer.material.color.r,gameObject.renderer.material.color.g,gameObject.renderer.material.color.b,alpha);
		gameObject.rigidbody2D.AddForce(new Vector2(this.force_x*2,this.force_y*2));
		transform.Rotate(new Vector3(0,0,Random.Range(-3,-10)));
	}
	
	IEnumerator kill() {
		yield return new WaitForSeconds(3f);
		if(name != "star_anim"){
			Destroy(gameObject);
		}
	}
}
