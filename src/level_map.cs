/*
 * Scrolls the back_blue map up and down by pointer drag. xn is the target height: each frame it is
 * clamped, and the map eases toward it while fading in. xn is static, so xn_lvl can set the
 * starting scroll for a level before the drag begins.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class level_map : MonoBehaviour {

	public GameObject map_pop, lvl_item, lvl_item2, back_blue;
	private float press_y, pointer_y, drag, xn_at_press;
	public static float xn;
	private int speed;
	public ray Ray;
	private float alpha;

	void Start () {

		Ray = GetComponent<ray>();
		back_blue = GameObject.Find("back_blue");
		back_blue.transform.position = new Vector3(4.259409f,25,back_blue.transform.position.z);
		xn=-4.2f;
		alpha=0;
		speed=5;

	}

	void Update () {

		if(Input.GetMouseButtonDown(0))
		{
			press_y=Input.mousePosition.y;
			Debug.Log("x = "+press_y);
			xn_at_press=xn;
		}
		
		if(Input.GetMouseButton(0))
		{
			pointer_y=Input.mousePosition.y;
			drag=pointer_y-press_y;

			// Every 30 pixels of drag move the target one unit; for example, dragging up 60 px
			// from -4.2 gives -2.2.
			xn=xn_at_press+drag/30;
		}
		// These are hard limits while dragging; on release the range narrows to -40..-4, which
		// pulls an overscrolled map back.
		if(xn>-2.2f){xn=-2.2f;}
		if(xn<-43f){xn=-43f;}
		if(Input.GetMouseButtonUp(0))
		{
			if(xn>-4f){xn=-4f;}
			if(xn<-40f){xn=-40f;}
		}

		if(xn>-4){speed=5;}
		if(xn<-39){speed=5;}
		if(xn>-38&&xn<-4){speed=10;}

		back_blue.transform.position=Vector3.Lerp(back_blue.transform.position,new Vector3(back_blue.transform.position.x,xn,back_blue.transform.position.z),Time.deltaTime*speed);

		if(alpha<1){
		// Alpha rises by 0.01 per frame, so the fade-in lasts about 100 frames whatever the frame
		// rate.
		alpha=alpha+0.01f;
			back_blue.renderer.material.color=new Color(back_blue.renderer.material.color.r,back_blue.renderer.material.color.g,back_blue.renderer.material.color.b,alpha);
		}else if(alpha>1){alpha=1;}

	}

	IEnumerator gen_map(){
		yield return new WaitForSeconds(1.5f);
		Destroy(this);
	}

	public static void xn_lvl(int level){

		// Levels up to 10 leave xn unchanged; for example, level 25 gives -22.
		if(level>40){xn=-42;}else if(level>30){xn=-32;}else if(level>20){xn=-22;}else if(level>10){xn=-12;}

	}



}
