/*
 * Shows a per-level score screen. Start reads one saved float per level from PlayerPrefs into the
 * fields a1 to a51 and adds up a total. OnGUI draws each value as a label in one column, shows the
 * total beside it, and adds a Back button that loads the mach3 scene. Keys that were never saved
 * read as 0, so unplayed levels show 0 and add nothing to the total.
 */
using UnityEngine;

public class stat_sc : MonoBehaviour {
	/// <summary>
	/// Each aN holds the saved score for the key score_level_N. The fields are filled once in
	/// Start, and OnGUI only reads them after that.
	/// </summary>
	float a1;
	float a2;
	float a3;
	float a4;
	float a5;
	float a6;
	float a7;
	float a8;
	float a9;
	float a10;
	float a11;
	float a12;
	float a13;
	float a14;
	float a15;
	float a16;
	float a17;
	float a18;
	float a19;
	float a20;
	float a21;
	float a22;
	float a23;
	float a24;
	float a25;
	float a26;
	float a27;
	float a28;
	float a29;
	float a30;
	float a31;
	float a32;
	float a33;
	float a34;
	float a35;
	float a36;
	float a37;
	float a38;
	float a39;
	float a40;
	float a41;
	float a42;
	float a43;
	float a44;
	float a45;
	float a46;
	float a47;
	float a48;
	float a49;
	float a50;
	float a51;
	/// <summary>
	/// Total of the saved scores. It is computed only in Start, so it does not change while the
	/// screen stays open.
	/// </summary>
	float all;
	// Use this for initialization
	void Start () {
		// Each key must match the name its score was saved under exactly, including the level
		// number suffix.
		a1 = PlayerPrefs.GetFloat("score_level_1");
		a2 = PlayerPrefs.GetFloat("score_level_2");
		a3 = PlayerPrefs.GetFloat("score_level_3");
		a4 = PlayerPrefs.GetFloat("score_level_4");
		a5 = PlayerPrefs.GetFloat("score_level_5");
		a6 = PlayerPrefs.GetFloat("score_level_6");
		a7 = PlayerPrefs.GetFloat("score_level_7");
		a8 = PlayerPrefs.GetFloat("score_level_8");
		a9 = PlayerPrefs.GetFloat("score_level_9");
		a10 = PlayerPrefs.GetFloat("score_level_10");
		a11 = PlayerPrefs.GetFloat("score_level_11");
		a12 = PlayerPrefs.GetFloat("score_level_12");
		a13 = PlayerPrefs.GetFloat("score_level_13");
		a14 = PlayerPrefs.GetFloat("score_level_14");
		a15 = PlayerPrefs.GetFloat("score_level_15");
		a16 = PlayerPrefs.GetFloat("score_level_16");
		a17 = PlayerPrefs.GetFloat("score_level_17");
		a18 = PlayerPrefs.GetFloat("score_level_18");
		a19 = PlayerPrefs.GetFloat("score_level_19");
		a20 = PlayerPrefs.GetFloat("score_level_20");
		a21 = PlayerPrefs.GetFloat("score_level_21");
		a22 = PlayerPrefs.GetFloat("score_level_22");
		a23 = PlayerPrefs.GetFloat("score_level_23");
		a24 = PlayerPrefs.GetFloat("score_level_24");
		a25 = PlayerPrefs.GetFloat("score_level_25");
		a26 = PlayerPrefs.GetFloat("score_level_26");
		a27 = PlayerPrefs.GetFloat("score_level_27");
		a28 = PlayerPrefs.GetFloat("score_level_28");
		a29 = PlayerPrefs.GetFloat("score_level_29");
		a30 = PlayerPrefs.GetFloat("score_level_30");
		a31 = PlayerPrefs.GetFloat("score_level_31");
		a32 = PlayerPrefs.GetFloat("score_level_32");
		a33 = PlayerPrefs.GetFloat("score_level_33");
		a34 = PlayerPrefs.GetFloat("score_level_34");
		a35 = PlayerPrefs.GetFloat("score_level_35");
		a36 = PlayerPrefs.GetFloat("score_level_36");
		a37 = PlayerPrefs.GetFloat("score_level_37");
		a38 = PlayerPrefs.GetFloat("score_level_38");
		a39 = PlayerPrefs.GetFloat("score_level_39");
		a40 = PlayerPrefs.GetFloat("score_level_40");
		a41 = PlayerPrefs.GetFloat("score_level_41");
		a42 = PlayerPrefs.GetFloat("score_level_42");
		a43 = PlayerPrefs.GetFloat("score_level_43");
		a44 = PlayerPrefs.GetFloat("score_level_44");
		a45 = PlayerPrefs.GetFloat("score_level_45");
		a46 = PlayerPrefs.GetFloat("score_level_46");
		a47 = PlayerPrefs.GetFloat("score_level_47");
		a48 = PlayerPrefs.GetFloat("score_level_48");
		a49 = PlayerPrefs.GetFloat("score_level_49");
		a50 = PlayerPrefs.GetFloat("score_level_50");
		a51 = PlayerPrefs.GetFloat("score_level_51");
		// Writes the level 2 score to the console; it has no effect on what is drawn.
		Debug.Log (PlayerPrefs.GetFloat("score_level_2"));
		all = 0;
		// The total reads the keys again instead of using the fields: suffixes 0 to 51.
		for (int i = 0; i < 52; i++) {
			// String concatenation builds the key: i 7 gives score_level_7.
			all = all + PlayerPrefs.GetFloat("score_level_" + i);
		}

	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// OnGUI can run several times per frame, so it only draws from the fields and does no loading.
	/// </summary>
	void OnGUI () {
		
		// Rows are 20 pixels apart, starting at y 10, so level n sits at y 10 + 20*(n-1).
		GUI.Label (new Rect (10, 10, 50, 20), a1.ToString());
		GUI.Label (new Rect (10, 30, 50, 20), a2.ToString());
		GUI.Label (new Rect (10, 50, 50, 20), a3.ToString());
		GUI.Label (new Rect (10, 70, 50, 20), a4.ToString());
		GUI.Label (new Rect (10, 90, 50, 20), a5.ToString());
		GUI.Label (new Rect (10, 110, 50, 20), a6.ToString());
		GUI.Label (new Rect (10, 130, 50, 20), a7.ToString());
		GUI.Label (new Rect (10, 150, 50, 20), a8.ToString());
		GUI.Label (new Rect (10, 170, 50, 20), a9.ToString());
		GUI.Label (new Rect (10, 190, 50, 20), a10.ToString());
		GUI.Label (new Rect (10, 210, 50, 20), a11.ToString());
		GUI.Label (new Rect (10, 230, 50, 20), a12.ToString());
		GUI.Label (new Rect (10, 250, 50, 20), a13.ToString());
		GUI.Label (new Rect (10, 270, 50, 20), a14.ToString());
		GUI.Label (new Rect (10, 290, 50, 20), a15.ToString());
		GUI.Label (new Rect (10, 310, 50, 20), a16.ToString());
		GUI.Label (new Rect (10, 330, 50, 20), a17.ToString());
		GUI.Label (new Rect (10, 350, 50, 20), a18.ToString());
		GUI.Label (new Rect (10, 370, 50, 20), a19.ToString());
		GUI.Label (new Rect (10, 390, 50, 20), a20.ToString());
		GUI.Label (new Rect (10, 410, 50, 20), a21.ToString());
		GUI.Label (new Rect (10, 430, 50, 20), a22.ToString());
		GUI.Label (new Rect (10, 450, 50, 20), a23.ToString());
		GUI.Label (new Rect (10, 470, 50, 20), a24.ToString());
		GUI.Label (new Rect (10, 490, 50, 20), a25.ToString());
		GUI.Label (new Rect (10, 510, 50, 20), a26.ToString());
		GUI.Label (new Rect (10, 530, 50, 20), a27.ToString());
		GUI.Label (new Rect (10, 550, 50, 20), a28.ToString());
		GUI.Label (new Rect (10, 570, 50, 20), a29.ToString());
		GUI.Label (new Rect (10, 590, 50, 20), a30.ToString());
		GUI.Label (new Rect (10, 610, 50, 20), a31.ToString());
		GUI.Label (new Rect (10, 630, 50, 20), a32.ToString());
		GUI.Label (new Rect (10, 650, 50, 20), a33.ToString());
		GUI.Label (new Rect (10, 670, 50, 20), a34.ToString());
		GUI.Label (new Rect (10, 690, 50, 20), a35.ToString());
		GUI.Label (new Rect (10, 710, 50, 20), a36.ToString());
		GUI.Label (new Rect (10, 730, 50, 20), a37.ToString());
		GUI.Label (new Rect (10, 750, 50, 20), a38.ToString());
		GUI.Label (new Rect (10, 770, 50, 20), a39.ToString());
		GUI.Label (new Rect (10, 790, 50, 20), a40.ToString());
		GUI.Label (new Rect (10, 810, 50, 20), a41.ToString());
		GUI.Label (new Rect (10, 830, 50, 20), a42.ToString());
		GUI.Label (new Rect (10, 850, 50, 20), a43.ToString());
		GUI.Label (new Rect (10, 870, 50, 20), a44.ToString());
		GUI.Label (new Rect (10, 890, 50, 20), a45.ToString());
		GUI.Label (new Rect (10, 910, 50, 20), a46.ToString());
		GUI.Label (new Rect (10, 930, 50, 20), a47.ToString());
		GUI.Label (new Rect (10, 950, 50, 20), a48.ToString());
		GUI.Label (new Rect (10, 970, 50, 20), a49.ToString());
		GUI.Label (new Rect (10, 990, 50, 20), a50.ToString());
		// Last row: 10 + 20*50 = 1010.
		GUI.Label (new Rect (10, 1010, 50, 20), a51.ToString());
		// The total sits in its own column at x 100, level with the first row.
		GUI.Label (new Rect (100, 10, 50, 20), all.ToString());
			// GUI.Button returns true on the frame it is clicked; that click loads the mach3 scene
			// and leaves this screen.
			if (GUI.Button (new Rect (200, 10, 50, 50), "Back")) {
			Application.LoadLevel("mach3");
		}
	}



}
