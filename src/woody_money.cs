/*
 * Shows saved money as sprites: for each digit, copies the sprite of object t<digit> onto slot
 * wd<i>, with the ones digit in wd0.
 */
using UnityEngine;

public class woody_money : MonoBehaviour {


	// Use this for initialization
	void Start () {

        woody_fc();
	}
   
   public static void woody_fc()
    {

        int money = PlayerPrefs.GetInt("money");

        if (money < 0) { money = 0; PlayerPrefs.SetInt("money", 0); }

        string money_text = money.ToString();

        for (int i = 0; i < money_text.Length; i++)
        {

            // With 305, i=0 picks '5', so t5's sprite fills wd0.
            GameObject digit = GameObject.Find("t" + money_text[money_text.Length - (i + 1)]);

            GameObject wd = GameObject.Find("wd" + i);

            wd.GetComponent<SpriteRenderer>().sprite = digit.GetComponent<SpriteRenderer>().sprite;
        }



 



    }



}
