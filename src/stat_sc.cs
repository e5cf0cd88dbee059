/*
 * Shows a per-level score screen. Start reads one saved float per level from PlayerPrefs into the
 * fields score_level_1 to score_level_51 and adds up a total. OnGUI draws each value as a label in
 * one column, shows the total beside it, and adds a Back button that loads the mach3 scene. Keys
 * that were never saved read as 0, so unplayed levels show 0 and add nothing to the total.
 */
using UnityEngine;

public class stat_sc : MonoBehaviour {
	/// <summary>
	/// Each score_level_N field holds the saved score for the key score_level_N. The fields are
	/// filled once in Start, and OnGUI only reads them after that.
	/// </summary>
	float score_level_1;
	float score_level_2;
	float score_level_3;
	float score_level_4;
	float score_level_5;
	float score_level_6;
	float score_level_7;
	float score_level_8;
	float score_level_9;
	float score_level_10;
	float score_level_11;
	float score_level_12;
	float score_level_13;
	float score_level_14;
	float score_level_15;
	float score_level_16;
	float score_level_17;
	float score_level_18;
	float score_level_19;
	float score_level_20;
	float score_level_21;
	float score_level_22;
	float score_level_23;
	float score_level_24;
	float score_level_25;
	float score_level_26;
	float score_level_27;
	float score_level_28;
	float score_level_29;
	float score_level_30;
	float score_level_31;
	float score_level_32;
	float score_level_33;
	float score_level_34;
	float score_level_35;
	float score_level_36;
	float score_level_37;
	float score_level_38;
	float score_level_39;
	float score_level_40;
	float score_level_41;
	float score_level_42;
	float score_level_43;
	float score_level_44;
	float score_level_45;
	float score_level_46;
	float score_level_47;
	float score_level_48;
	float score_level_49;
	float score_level_50;
	float score_level_51;
	/// <summary>
	/// Total of the saved scores. It is computed only in Start, so it does not change while the
	/// screen stays open.
	/// </summary>
	float total;
	// Use this for initialization
	void Start () {
		// Each key must match the name its score was saved under exactly, including the level
		// number suffix.
		score_level_1 = PlayerPrefs.GetFloat("score_level_1");
		score_level_2 = PlayerPrefs.GetFloat("score_level_2");
		score_level_3 = PlayerPrefs.GetFloat("score_level_3");
		score_level_4 = PlayerPrefs.GetFloat("score_level_4");
		score_level_5 = PlayerPrefs.GetFloat("score_level_5");
		score_level_6 = PlayerPrefs.GetFloat("score_level_6");
		score_level_7 = PlayerPrefs.GetFloat("score_level_7");
		score_level_8 = PlayerPrefs.GetFloat("score_level_8");
		score_level_9 = PlayerPrefs.GetFloat("score_level_9");
		score_level_10 = PlayerPrefs.GetFloat("score_level_10");
		score_level_11 = PlayerPrefs.GetFloat("score_level_11");
		score_level_12 = PlayerPrefs.GetFloat("score_level_12");
		score_level_13 = PlayerPrefs.GetFloat("score_level_13");
		score_level_14 = PlayerPrefs.GetFloat("score_level_14");
		score_level_15 = PlayerPrefs.GetFloat("score_level_15");
		score_level_16 = PlayerPrefs.GetFloat("score_level_16");
		score_level_17 = PlayerPrefs.GetFloat("score_level_17");
		score_level_18 = PlayerPrefs.GetFloat("score_level_18");
		score_level_19 = PlayerPrefs.GetFloat("score_level_19");
		score_level_20 = PlayerPrefs.GetFloat("score_level_20");
		score_level_21 = PlayerPrefs.GetFloat("score_level_21");
		score_level_22 = PlayerPrefs.GetFloat("score_level_22");
		score_level_23 = PlayerPrefs.GetFloat("score_level_23");
		score_level_24 = PlayerPrefs.GetFloat("score_level_24");
		score_level_25 = PlayerPrefs.GetFloat("score_level_25");
		score_level_26 = PlayerPrefs.GetFloat("score_level_26");
		score_level_27 = PlayerPrefs.GetFloat("score_level_27");
		score_level_28 = PlayerPrefs.GetFloat("score_level_28");
		score_level_29 = PlayerPrefs.GetFloat("score_level_29");
		score_level_30 = PlayerPrefs.GetFloat("score_level_30");
		score_level_31 = PlayerPrefs.GetFloat("score_level_31");
		score_level_32 = PlayerPrefs.GetFloat("score_level_32");
		score_level_33 = PlayerPrefs.GetFloat("score_level_33");
		score_level_34 = PlayerPrefs.GetFloat("score_level_34");
		score_level_35 = PlayerPrefs.GetFloat("score_level_35");
		score_level_36 = PlayerPrefs.GetFloat("score_level_36");
		score_level_37 = PlayerPrefs.GetFloat("score_level_37");
		score_level_38 = PlayerPrefs.GetFloat("score_level_38");
		score_level_39 = PlayerPrefs.GetFloat("score_level_39");
		score_level_40 = PlayerPrefs.GetFloat("score_level_40");
		score_level_41 = PlayerPrefs.GetFloat("score_level_41");
		score_level_42 = PlayerPrefs.GetFloat("score_level_42");
		score_level_43 = PlayerPrefs.GetFloat("score_level_43");
		score_level_44 = PlayerPrefs.GetFloat("score_level_44");
		score_level_45 = PlayerPrefs.GetFloat("score_level_45");
		score_level_46 = PlayerPrefs.GetFloat("score_level_46");
		score_level_47 = PlayerPrefs.GetFloat("score_level_47");
		score_level_48 = PlayerPrefs.GetFloat("score_level_48");
		score_level_49 = PlayerPrefs.GetFloat("score_level_49");
		score_level_50 = PlayerPrefs.GetFloat("score_level_50");
		score_level_51 = PlayerPrefs.GetFloat("score_level_51");
		// Writes the level 2 score to the console; it has no effect on what is drawn.
		Debug.Log (PlayerPrefs.GetFloat("score_level_2"));
		total = 0;
		// The total reads the keys again instead of using the fields: suffixes 0 to 51.
		for (int i = 0; i < 52; i++) {
			// String concatenation builds the key: i 7 gives score_level_7.
			total = total + PlayerPrefs.GetFloat("score_level_" + i);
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
		GUI.Label (new Rect (10, 10, 50, 20), score_level_1.ToString());
		GUI.Label (new Rect (10, 30, 50, 20), score_level_2.ToString());
		GUI.Label (new Rect (10, 50, 50, 20), score_level_3.ToString());
		GUI.Label (new Rect (10, 70, 50, 20), score_level_4.ToString());
		GUI.Label (new Rect (10, 90, 50, 20), score_level_5.ToString());
		GUI.Label (new Rect (10, 110, 50, 20), score_level_6.ToString());
		GUI.Label (new Rect (10, 130, 50, 20), score_level_7.ToString());
		GUI.Label (new Rect (10, 150, 50, 20), score_level_8.ToString());
		GUI.Label (new Rect (10, 170, 50, 20), score_level_9.ToString());
		GUI.Label (new Rect (10, 190, 50, 20), score_level_10.ToString());
		GUI.Label (new Rect (10, 210, 50, 20), score_level_11.ToString());
		GUI.Label (new Rect (10, 230, 50, 20), score_level_12.ToString());
		GUI.Label (new Rect (10, 250, 50, 20), score_level_13.ToString());
		GUI.Label (new Rect (10, 270, 50, 20), score_level_14.ToString());
		GUI.Label (new Rect (10, 290, 50, 20), score_level_15.ToString());
		GUI.Label (new Rect (10, 310, 50, 20), score_level_16.ToString());
		GUI.Label (new Rect (10, 330, 50, 20), score_level_17.ToString());
		GUI.Label (new Rect (10, 350, 50, 20), score_level_18.ToString());
		GUI.Label (new Rect (10, 370, 50, 20), score_level_19.ToString());
		GUI.Label (new Rect (10, 390, 50, 20), score_level_20.ToString());
		GUI.Label (new Rect (10, 410, 50, 20), score_level_21.ToString());
		GUI.Label (new Rect (10, 430, 50, 20), score_level_22.ToString());
		GUI.Label (new Rect (10, 450, 50, 20), score_level_23.ToString());
		GUI.Label (new Rect (10, 470, 50, 20), score_level_24.ToString());
		GUI.Label (new Rect (10, 490, 50, 20), score_level_25.ToString());
		GUI.Label (new Rect (10, 510, 50, 20), score_level_26.ToString());
		GUI.Label (new Rect (10, 530, 50, 20), score_level_27.ToString());
		GUI.Label (new Rect (10, 550, 50, 20), score_level_28.ToString());
		GUI.Label (new Rect (10, 570, 50, 20), score_level_29.ToString());
		GUI.Label (new Rect (10, 590, 50, 20), score_level_30.ToString());
		GUI.Label (new Rect (10, 610, 50, 20), score_level_31.ToString());
		GUI.Label (new Rect (10, 630, 50, 20), score_level_32.ToString());
		GUI.Label (new Rect (10, 650, 50, 20), score_level_33.ToString());
		GUI.Label (new Rect (10, 670, 50, 20), score_level_34.ToString());
		GUI.Label (new Rect (10, 690, 50, 20), score_level_35.ToString());
		GUI.Label (new Rect (10, 710, 50, 20), score_level_36.ToString());
		GUI.Label (new Rect (10, 730, 50, 20), score_level_37.ToString());
		GUI.Label (new Rect (10, 750, 50, 20), score_level_38.ToString());
		GUI.Label (new Rect (10, 770, 50, 20), score_level_39.ToString());
		GUI.Label (new Rect (10, 790, 50, 20), score_level_40.ToString());
		GUI.Label (new Rect (10, 810, 50, 20), score_level_41.ToString());
		GUI.Label (new Rect (10, 830, 50, 20), score_level_42.ToString());
		GUI.Label (new Rect (10, 850, 50, 20), score_level_43.ToString());
		GUI.Label (new Rect (10, 870, 50, 20), score_level_44.ToString());
		GUI.Label (new Rect (10, 890, 50, 20), score_level_45.ToString());
		GUI.Label (new Rect (10, 910, 50, 20), score_level_46.ToString());
		GUI.Label (new Rect (10, 930, 50, 20), score_level_47.ToString());
		GUI.Label (new Rect (10, 950, 50, 20), score_level_48.ToString());
		GUI.Label (new Rect (10, 970, 50, 20), score_level_49.ToString());
		GUI.Label (new Rect (10, 990, 50, 20), score_level_50.ToString());
		// Last row: 10 + 20*50 = 1010.
		GUI.Label (new Rect (10, 1010, 50, 20), score_level_51.ToString());
		// The total sits in its own column at x 100, level with the first row.
		GUI.Label (new Rect (100, 10, 50, 20), total.ToString());
			// GUI.Button returns true on the frame it is clicked; that click loads the mach3 scene
			// and leaves this screen.
			if (GUI.Button (new Rect (200, 10, 50, 50), "Back")) {
			Application.LoadLevel("mach3");
		}
	}



}
