/*
 * Animates the main menu in: two game buttons slide to fixed heights, and the options,
 * achievements and volume buttons grow from zero scale one after another. The buttons coroutine
 * raises the static go1–go3 flags at 0.2, 0.3 and 0.4 s, and Update reads them to start each grow.
 * After another second it snaps the buttons to full size and removes the script. The flags and
 * button5 are static, so they keep their values after the script is gone.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

	public class menu_up : MonoBehaviour {
		
	private GameObject button1;
	private GameObject button2;
	private GameObject button3;
	private GameObject button4;
	private GameObject button4_2;
	public static GameObject button5;
	private GameObject button6;
	private GameObject button7;
	public static bool go1,go2,go3,go4,go5;
	private static bool button1_play, start_menu_down, start_menu_down2;
	private Transform pos1;

	void Start () {
		
		// game1 goes into button2 and game2 into button1; Update moves them to different heights.
		button2=GameObject.Find("game1");
		button1=GameObject.Find("game2");
		button3=GameObject.Find("options");
		button3.transform.position=new Vector3(-0.2101588f,-12.92688f,button3.transform.position.z);
		button4=GameObject.Find("achievements");
		button4_2=GameObject.Find("achievements2");
		button4.transform.position=new Vector3(2.8f,-12.92688f,button4.transform.position.z);
		button4_2.transform.position=new Vector3(5.674149f,-12.92688f,button4.transform.position.z);
		button5=GameObject.Find("volume");
		button5.transform.position=new Vector3(635631f,-12.92688f,button5.transform.position.z);
		button6=GameObject.Find("back_button");      
		button7=GameObject.Find("pause");

		// This position replaces the one set earlier in Start and places the volume button at z 0.
		button5.transform.position=new Vector3(8.635631f,-12.92688f,0);
		// Zero scale keeps the buttons invisible even though their renderers are switched on
		// below, so they can grow from nothing.
		button3.transform.localScale=new Vector3(0,0,0);
		button4.transform.localScale=new Vector3(0,0,0);
		button4_2.transform.localScale=new Vector3(0,0,0);
		button5.transform.localScale=new Vector3(0,0,0);
		button6.transform.localScale=new Vector3(0,0,0);
		
		button1_play=true;//первая кнопка

		button3.renderer.enabled=true;
		button4.renderer.enabled=true;
		button4_2.renderer.enabled=true;
		button5.renderer.enabled=true;

		StartCoroutine(buttons());
		
	}
	
	void Update () {
		
		// button1_play is set in Start and never cleared here, so both game buttons keep easing
		// every frame while the script lives.
		if(button1_play)//смещение двух кнопок
		{
			button1.transform.position=Vector3.Lerp(button1.transform.position,new Vector3(button1.transform.position.x,-8.538477f,0),Time.deltaTime*5);
			button2.transform.position=Vector3.Lerp(button2.transform.position,new Vector3(button2.transform.position.x,-10.69497f,0),Time.deltaTime*5);
		}
		
		
		
		if(go1){button3.transform.localScale=Vector3.Lerp(button3.transform.localScale,new Vector3(1,1,1),Time.deltaTime*8);}
		if(go2){button4.transform.localScale=Vector3.Lerp(button4.transform.localScale,new Vector3(1,1,1),Time.deltaTime*8);
				// button4_2 eases from button4's current scale, so it tracks button4 instead of
				// its own scale.
				button4_2.transform.localScale=Vector3.Lerp(button4.transform.localScale,new Vector3(1,1,1),Time.deltaTime*8);}
		if(go3){button5.transform.localScale=Vector3.Lerp(button5.transform.localScale,new Vector3(1,1,1),Time.deltaTime*8);}
		
		// go5 is never set in this file; when it is true, the back and pause buttons are scaled up
		// as well.
		if(go5)//game_over
		{
			button3.transform.localScale=Vector3.Lerp(button6.transform.localScale,new Vector3(1,1,1),Time.deltaTime*8);
			button4.transform.localScale=Vector3.Lerp(button6.transform.localScale,new Vector3(1,1,1),Time.deltaTime*8);
			button4_2.transform.localScale=Vector3.Lerp(button6.transform.localScale,new Vector3(1,1,1),Time.deltaTime*8);
			button6.transform.localScale=Vector3.Lerp(button6.transform.localScale,new Vector3(1,1,1),Time.deltaTime*8);
			button5.transform.localScale=Vector3.Lerp(button5.transform.localScale,new Vector3(1,1,1),Time.deltaTime*8);
			button7.transform.localScale=Vector3.Lerp(button5.transform.localScale,new Vector3(1,1,1),Time.deltaTime*8);
		}
		
	}

	IEnumerator buttons(){
		yield return new WaitForSeconds(0.2f);
		go1=true;
		yield return new WaitForSeconds(0.1f);
		go2=true;
		yield return new WaitForSeconds(0.1f);
		go3=true;
		yield return new WaitForSeconds(1f);
		// Easing only approaches 1, so the exact scale is forced here before the script ends.
		button3.transform.localScale=new Vector3(1,1,1);
		button4.transform.localScale=new Vector3(1,1,1);
		button5.transform.localScale=new Vector3(1,1,1);

		// Only this component is destroyed; the static go flags stay true afterwards.
		Destroy(this);
	}
	
	}
