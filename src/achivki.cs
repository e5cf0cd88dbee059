/*
 * Keeps lifetime play counters in static fields and reports milestones by calling google_plus_sc
 * methods. Start loads the counters from PlayerPrefs. Each cleared line then goes through achi,
 * which stores the line's score, symbol count and colour tag, and parsing_achi, which uses them.
 * parsing_achi adds the score, checks symbol-count milestones, counts the line and adds the
 * symbols to that colour's total. save checks the score ladder and writes the counters back.
 * Because the counters are shared statics, Start must run before achi or save. Otherwise counting
 * begins from zero and save would overwrite the stored totals.
 */
using System;
using UnityEngine;


public class achivki : MonoBehaviour
{
	/// <summary>
	/// Goes up by exactly one per parsing_achi call, so it counts cleared lines, not symbols.
	/// </summary>
	public static int lines;
	public static int simbols;
	public static int scores;
	/// <summary>
	/// simbol_1 to simbol_5 are per-colour symbol totals, matched to the tags "col1" to "col5" in
	/// parsing_achi.
	/// </summary>
	public static int simbol_1;
	public static int simbol_2;
	public static int simbol_3;
	public static int simbol_4;
	public static int simbol_5;
	/// <summary>
	/// These hold the latest achi arguments, because parsing_achi takes no parameters. Calling
	/// parsing_achi on its own reuses the previous line's values.
	/// </summary>
	private static float ray_scores;
	private static int ray_simbols;
	private static String ray_color;
	/// <summary>
	/// These are once-only flags for symbol-count milestones. A value of 1 means the matching
	/// PlayerPrefs key was set, and the flags are read from PlayerPrefs in Start.
	/// </summary>
	private static int l5;
	private static int l6;
	private static int l7;
	private static int l8;
	private static int l9;
	private static int l10;
	private static int l11;
	private static int l12;
	private static int l13;
	private static int l14;
	private static int l15;
	private static int l16;
	private static int l17;
	private static int l18;
	private static int l19;
	private static int l20;
	
	void Start ()
	{

		// PlayerPrefs.GetInt returns 0 for a key that was never written, so a first launch starts
		// every counter at zero.
		lines = PlayerPrefs.GetInt ("lines");
		simbols = PlayerPrefs.GetInt ("simbols");
		scores = PlayerPrefs.GetInt ("scores");
		simbol_1 = PlayerPrefs.GetInt ("simbol_1");
		simbol_2 = PlayerPrefs.GetInt ("simbol_2");
		simbol_3 = PlayerPrefs.GetInt ("simbol_3");
		simbol_4 = PlayerPrefs.GetInt ("simbol_4");
		simbol_5 = PlayerPrefs.GetInt ("simbol_5");

		l5 = PlayerPrefs.GetInt ("l5");
		l6 = PlayerPrefs.GetInt ("l6");
		l7 = PlayerPrefs.GetInt ("l7");
		l8 = PlayerPrefs.GetInt ("l8");
		l9 = PlayerPrefs.GetInt ("l9");
		l10 = PlayerPrefs.GetInt ("l10");
		l11 = PlayerPrefs.GetInt ("l11");
		l12 = PlayerPrefs.GetInt ("l12");
		l13 = PlayerPrefs.GetInt ("l13");
		l14 = PlayerPrefs.GetInt ("l14");
		l15 = PlayerPrefs.GetInt ("l15");
		l16 = PlayerPrefs.GetInt ("l16");
		l17 = PlayerPrefs.GetInt ("l17");
		l18 = PlayerPrefs.GetInt ("l18");
		l19 = PlayerPrefs.GetInt ("l19");
		l20 = PlayerPrefs.GetInt ("l20");
		// The total is rebuilt from the five colour counters rather than taken from the stored
		// "simbols" key, so it always equals their sum.
		simbols = simbol_1+simbol_2+simbol_3+simbol_4+simbol_5;
	}
	
	/// <summary>
	/// Call this once per cleared line. ray_colorn must be one of the tag strings "col1" to "col5"
	/// for a colour total to change.
	/// </summary>
	public static void achi (float ray_scoresn,int ray_simbolsn,String ray_colorn)
	{
		ray_scores = ray_scoresn;
		ray_simbols = ray_simbolsn;
		ray_color = ray_colorn;
		parsing_achi ();
	}
	
	public static void parsing_achi ()
	{
		// The cast truncates toward zero, so a score of 12.9 adds 12.
		scores+=(int)ray_scores;
		// Every check uses exact equality, so a line of 3 symbols triggers only the 3-symbol call.
		// Counts 3 to 6, 17 and 25 are reported on every matching line, while most others are
		// gated by their l flag.
		if (ray_simbols==3)
		{
			google_plus_sc.ach_fri_3_fc();
		}
		if (ray_simbols==4)
		{
			google_plus_sc.ach_fri_4_fc();
		}
		if (ray_simbols==5)
		{
			google_plus_sc.ach_fri_5_fc();
		}
		if (ray_simbols==6)
		{
			google_plus_sc.ach_fri_6_fc();
		}
		// The stored key and the flag are set before the call, so each milestone is reported once.
		if (ray_simbols==7 && l7!=1)
		{
			PlayerPrefs.SetInt ("l7", 1);
			l7 = 1;
			google_plus_sc.ach_fri_7_fc();
		}
		
		if (ray_simbols==8 && l8!=1)
		{
			PlayerPrefs.SetInt ("l8", 1);
			l8 = 1;
			google_plus_sc.ach_fri_8_fc();
		}
		
		if (ray_simbols==9 && l9!=1)
		{
			PlayerPrefs.SetInt ("l9", 1);
			l9 = 1;
			google_plus_sc.ach_fri_9_fc();
		}
		
		if (ray_simbols==10 && l10!=1)
		{
			PlayerPrefs.SetInt ("l10", 1);
			l10 = 1;
			google_plus_sc.ach_fri_10_fc();
		}
		if (ray_simbols==11 && l11!=1)
		{
			PlayerPrefs.SetInt ("l11", 1);
			l11 = 1;
			google_plus_sc.ach_fri_11_fc();
		}
		
		if (ray_simbols==12 && l12!=1)
		{
			PlayerPrefs.SetInt ("l12", 1);
			l12 = 1;
			google_plus_sc.ach_fri_12_fc();
		}
		
		if (ray_simbols==13 && l13!=1)
		{
			PlayerPrefs.SetInt ("l13", 1);
			l13 = 1;
			google_plus_sc.ach_fri_13_fc();
		}
		
		if (ray_simbols==14 && l14!=1)
		{
			PlayerPrefs.SetInt ("l14", 1);
			l14 = 1;
			google_plus_sc.ach_fri_14_fc();
		}
		if (ray_simbols==15 && l15!=1)
		{
			PlayerPrefs.SetInt ("l15", 1);
			l15 = 1;
			google_plus_sc.ach_fri_15_fc();
		}
		
		if (ray_simbols==16 && l16!=1)
		{
			PlayerPrefs.SetInt ("l16", 1);
			l16 = 1;
			google_plus_sc.ach_fri_16_fc();
		}
		if (ray_simbols==17)
		{
			google_plus_sc.ach_fri_17_fc();
		}
		
		if (ray_simbols==18 && l18!=1)
		{
			PlayerPrefs.SetInt ("l18", 1);
			l18 = 1;
			google_plus_sc.ach_fri_18_fc();
		}
		
		if (ray_simbols==19 && l19!=1)
		{
			PlayerPrefs.SetInt ("l19", 1);
			l19 = 1;
			google_plus_sc.ach_fri_19_fc();
		}
		
		if (ray_simbols==20 && l20!=1)
		{
			PlayerPrefs.SetInt ("l20", 1);
			l20 = 1;
			google_plus_sc.ach_fri_20_fc();
		}

		if (ray_simbols==25)
		{
			google_plus_sc.ach_fri_25_fc();
		}

		// The line count rises by one per call, so each milestone below is hit exactly once as the
		// count passes it. For example, the fifth cleared line of the player's lifetime triggers
		// ach_line_5.
		lines++;
		if (lines==5)
		{
			google_plus_sc.ach_line_5_fc();
		}
		
		
		if (lines==10)
		{
			google_plus_sc.ach_line_10_fc();
		}
		
		
		if (lines==20)
		{
			google_plus_sc.ach_line_20_fc();
		}
		
		
		if (lines==50)
		{
			google_plus_sc.ach_line_50_fc();
		}
		
		if (lines==100)
		{
			google_plus_sc.ach_line_100_fc();
		}
		if (lines==500)
		{
			google_plus_sc.ach_line_500_fc();
		}
		
		if (lines==1000)
		{
			google_plus_sc.ach_line_1000_fc();
		}
		if (lines==5000)
		{
			google_plus_sc.ach_line_5000_fc();
		}
		
		if (lines==10000)
		{
			google_plus_sc.ach_line_10000_fc();
		}
		
		if (lines==25000)
		{
			google_plus_sc.ach_line_25000_fc();
		}
		if (lines==50000)
		{
			google_plus_sc.ach_line_50000_fc();
		}
		if (lines==1000000)
		{
			google_plus_sc.ach_line_1000000_fc();
		}
		
		
		// Only the exact strings "col1" to "col5" change a colour total. Any other tag still adds
		// score and counts the line.
		if (ray_color=="col1")
		{
			simbol_1+=ray_simbols;
			// The ladder is tested from the top down, so only the highest threshold passed is
			// called. The comparisons are strict: a total of 60 calls green_50 only, and a total
			// of exactly 50 calls green_10.
			if (simbol_1>1000000)
			{
				google_plus_sc.green_1000000_fc();
			}
			else
				if (simbol_1>50000)
			{
				google_plus_sc.green_50000_fc();
			}
			else
				if (simbol_1>10000)
			{
				google_plus_sc.green_10000_fc();
			}
			else
				if (simbol_1>5000)
			{
				google_plus_sc.green_5000_fc();
			}
			else
				if (simbol_1>2500)
			{
				google_plus_sc.green_2500_fc();
			}
			else
				if (simbol_1>500)
			{
				google_plus_sc.green_500_fc();
			}
			else
				if (simbol_1>250)
			{
				google_plus_sc.green_250_fc();
			}
			else
				if (simbol_1>50)
			{
				google_plus_sc.green_50_fc();
			}
			else
				if (simbol_1>10)
			{
				google_plus_sc.green_10_fc();
			}
		}
		if (ray_color=="col2")
		{
			simbol_2+=ray_simbols;
			if (simbol_2>1000000)
			{
				google_plus_sc.beige_1000000_fc();
			}
			else if (simbol_2>50000)
			{
				google_plus_sc.beige_50000_fc();
			}
			else if (simbol_2>10000)
			{
				google_plus_sc.beige_10000_fc();
			}
			else if (simbol_2>5000)
			{
				google_plus_sc.beige_5000_fc();
			}
			else if (simbol_2>2500)
			{
				google_plus_sc.beige_2500_fc();
			}
			else if (simbol_2>500)
			{
				google_plus_sc.beige_500_fc();
			}
			else if (simbol_2>250)
			{
				google_plus_sc.beige_250_fc();
			}
			else if (simbol_2>50)
			{
				google_plus_sc.beige_50_fc();
			}
			else if (simbol_2>10)
			{
				google_plus_sc.beige_10_fc();
			}
		}
		if (ray_color=="col3")
		{
			simbol_3+=ray_simbols;
			if (simbol_3>1000000)
			{
				google_plus_sc.pink_1000000_fc();
			}
			else if (simbol_3>50000)
			{
				google_plus_sc.pink_50000_fc();
			}
			else if (simbol_3>10000)
			{
				google_plus_sc.pink_10000_fc();
			}
			else if (simbol_3>5000)
			{
				google_plus_sc.pink_5000_fc();
			}
			else if (simbol_3>2500)
			{
				google_plus_sc.pink_2500_fc();
			}
			else if (simbol_3>500)
			{
				google_plus_sc.pink_500_fc();
			}
			else if (simbol_3>250)
			{
				google_plus_sc.pink_250_fc();
			}
			else if (simbol_3>50)
			{
				google_plus_sc.pink_50_fc();
			}
			else if (simbol_3>10)
			{
				google_plus_sc.pink_10_fc();
			}
		}
		if (ray_color=="col4")
		{
			simbol_4+=ray_simbols;
			if (simbol_4>1000000)
			{
				google_plus_sc.orange_1000000_fc();
			}
			else if (simbol_4>50000)
			{
				google_plus_sc.orange_50000_fc();
			}
			else if (simbol_4>10000)
			{
				google_plus_sc.orange_10000_fc();
			}
			else if (simbol_4>5000)
			{
				google_plus_sc.orange_5000_fc();
			}
			else if (simbol_4>2500)
			{
				google_plus_sc.orange_2500_fc();
			}
			else if (simbol_4>500)
			{
				google_plus_sc.orange_500_fc();
			}
			else if (simbol_4>250)
			{
				google_plus_sc.orange_250_fc();
			}
			else if (simbol_4>50)
			{
				google_plus_sc.orange_50_fc();
			}
			else if (simbol_4>10)
			{
				google_plus_sc.orange_10_fc();
			}
		}
		if (ray_color=="col5")
		{
			simbol_5+=ray_simbols;
			if (simbol_5>1000000)
			{
				google_plus_sc.blue_1000000_fc();
			}
			else if (simbol_5>50000)
			{
				google_plus_sc.blue_50000_fc();
			}
			else if (simbol_5>10000)
			{
				google_plus_sc.blue_10000_fc();
			}
			else if (simbol_5>5000)
			{
				google_plus_sc.blue_5000_fc();
			}
			else if (simbol_5>2500)
			{
				google_plus_sc.blue_2500_fc();
			}
			else if (simbol_5>500)
			{
				google_plus_sc.blue_500_fc();
			}
			else if (simbol_5>250)
			{
				google_plus_sc.blue_250_fc();
			}
			else if (simbol_5>50)
			{
				google_plus_sc.blue_50_fc();
			}
			else if (simbol_5>10)
			{
				google_plus_sc.blue_10_fc();
			}
		}
		// The sum is refreshed after the colour update, so simbols stays equal to the five totals
		// between calls.
		simbols=simbol_1+simbol_2+simbol_3+simbol_4+simbol_5;
	}
	/// <summary>
	/// The score ladder uses strict comparisons against values one above the round numbers. A score
	/// of 5001 therefore calls ach_score_1000, and 5002 calls ach_score_5000. Only the highest rung
	/// passed is called.
	/// </summary>
	public static void save ()
	{
		if (scores>5000001)
		{
			google_plus_sc.ach_score_5000000_fc();
		}
		else if (scores>500001)
		{
			google_plus_sc.ach_score_500000_fc();
		}
		else if (scores>250001)
		{
			google_plus_sc.ach_score_250000_fc();
		}
		else if (scores>150001)
		{
			google_plus_sc.ach_score_150000_fc();
		}
		else if (scores>100001)
		{
			google_plus_sc.ach_score_100000_fc();
		}
		else if (scores>50001)
		{
			google_plus_sc.ach_score_50000_fc();
		}
		else if (scores>25001)
		{
			google_plus_sc.ach_score_25000_fc();
		}
		else if (scores>15001)
		{
			google_plus_sc.ach_score_15000_fc();
		}
		else if (scores>10001)
		{
			google_plus_sc.ach_score_10000_fc();
		}
		else if (scores>5001)
		{
			google_plus_sc.ach_score_5000_fc();
		}
		else if (scores>1001)
		{
			google_plus_sc.ach_score_1000_fc();
		}
		// The l flags are not written here, because parsing_achi already stores them when they
		// fire.
		PlayerPrefs.SetInt ("lines", lines);
		PlayerPrefs.SetInt ("simbols", simbols);
		PlayerPrefs.SetInt ("scores", scores);
		PlayerPrefs.SetInt ("simbol_1", simbol_1);
		PlayerPrefs.SetInt ("simbol_2", simbol_2);
		PlayerPrefs.SetInt ("simbol_3", simbol_3);
		PlayerPrefs.SetInt ("simbol_4", simbol_4);
		PlayerPrefs.SetInt ("simbol_5", simbol_5);

	}
	
}
