/*
 * Spins a loading sprite by a small negative random angle each frame. It shows the sprite on the
 * title layer at scale 0.73 only once its parent is below y 0.1.
 */
using UnityEngine;

public class loading_rotation : MonoBehaviour {

	void Start () {

		// While the parent is above 0, the sprite starts hidden at zero scale on the Default
		// layer.
		if(transform.parent.position.y>0){transform.localScale=new Vector3(0,0,0); 
			gameObject.GetComponent<SpriteRenderer>().sortingLayerName="Default";}
		transform.position=new Vector3(transform.position.x,transform.position.y,2);
		
	}
	
	void Update () {
		transform.Rotate(0,0,Random.Range(-3,-5));
		if(transform.parent.position.y<0.1f){
			gameObject.GetComponent<SpriteRenderer>().sortingLayerName="title"; 
			transform.localScale=new Vector3(0.73f,0.73f,0.73f); 
			transform.position=new Vector3(transform.position.x,transform.position.y,2);}
	}
}
