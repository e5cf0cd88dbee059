/*
 * Strips the "(Clone)" suffix that Unity gives instantiated popups, so each object carries a plain
 * name, then removes this script.
 */
using UnityEngine;
using SimpleJSON;

public class menu_pop : MonoBehaviour {

	void Start () {

		if(gameObject.name=="menu_pop(Clone)"){gameObject.name="menu_pop";}
		if(gameObject.name=="menu_pop_2(Clone)"){gameObject.name="menu_pop_2";}
		if(gameObject.name=="menu_pop_fin(Clone)"){gameObject.name="menu_pop_fin";}
		if(gameObject.name=="menu_pop_start(Clone)"){gameObject.name="menu_pop_start";}
		if(gameObject.name=="menu_pop_volume(Clone)"){gameObject.name="menu_pop_volume";}
		// These two are renamed to different names: faq2 becomes faq and menu_pop_save_friends
		// becomes menu_pop_start.
		if(gameObject.name=="faq2(Clone)"){gameObject.name="faq";}
		if(gameObject.name=="friends(Clone)"){gameObject.name="friends";}
		if(gameObject.name=="menu_pop_arcade_fin(Clone)"){gameObject.name="menu_pop_arcade_fin";}
		if(gameObject.name=="menu_pop_save_friends(Clone)"){gameObject.name="menu_pop_start";}//кнопка во всех друзьях
		if(gameObject.name=="friends_save(Clone)"){gameObject.name="friends_save";}//просто показывает баллы
		
		// The rename runs once, in Start, so Update never does any work.
		Destroy(this);
		
	}
	
	void Update () {
	
	}
}
