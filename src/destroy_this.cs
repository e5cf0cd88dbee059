using UnityEngine;

public class destroy_this : MonoBehaviour {

	// Use this for initialization
	void Start () {
		Destroy(this.gameObject);
	}
	
}
