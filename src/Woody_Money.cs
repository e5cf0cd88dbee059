using UnityEngine;

public class woody_money : MonoBehaviour {


	// Use this for initialization
	void Start () {

        woody_fc();
	}
   
   public static void woody_fc()
    {

        int xo = PlayerPrefs.GetInt("money");

        // Negative saved totals are clamped and saved back as zero.
        if (xo < 0) { xo = 0; PlayerPrefs.SetInt("money", 0); }

        string xtext = xo.ToString();

        for (int i = 0; i < xtext.Length; i++)
        {

            // Digits are read from the right, so i=0 is the ones digit.
            GameObject dtm = GameObject.Find("t" + xtext[xtext.Length - (i + 1)]);

            // Digit i goes into object wd{i}.
            GameObject wy = GameObject.Find("wd" + i);

            wy.GetComponent<SpriteRenderer>().sprite = dtm.GetComponent<SpriteRenderer>().sprite;
        }



 



    }



}
