/*
 * Connects the game to Google Play Games through Unity's Social API, posts leaderboard scores and
 * unlocks achievements. When the component starts, Start makes PlayGamesPlatform the active Social
 * platform and runs the login coroutine. That coroutine signs in the local user and retries once
 * on failure, using the try_login counter. Every public method is static, so game code calls them
 * without a reference to the component. Each achievement method sends one fixed id from the static
 * string fields with progress 100. levels picks achievements from a level number, and the two
 * score senders truncate the score to int before posting it.
 */
using UnityEngine;
using GooglePlayGames;
using System.Collections;



/// <summary>
/// Placed on a scene object so Unity calls Start. The instance is needed only to run the login
/// coroutine and hold the retry counter, while the ids and reporting methods are static and shared
/// across the game.
/// </summary>
public class google_plus_sc : MonoBehaviour {
	/// <summary>
	/// Number of sign-in retries left. Start sets it to 1 and each retry decrements it, so sign-in
	/// is tried at most twice per Start.
	/// </summary>
	private int try_login;
	/// <summary>
	/// Last status text written by the login and arcade score callbacks, for example "login - no"
	/// after a failed sign-in. Because it is static, one value is shared by every instance.
	/// </summary>
	static string str;
	/// <summary>
	/// Leaderboard ids. arcade_reit and arcade_reit_sent use the arcade one; story_reit_sent uses
	/// the story one.
	/// </summary>
	static string leaderboard_arcade = "LEADERBOARD_ARCADE_ID";
	static string leaderboard_story = "LEADERBOARD_STORY_ID";

	//ACH
	static string ach_fri_3="ACHIEVEMENT_FRI_3_ID";
	static string ach_fri_4="ACHIEVEMENT_FRI_4_ID";
	static string ach_fri_5="ACHIEVEMENT_FRI_5_ID";
	static string ach_fri_6="ACHIEVEMENT_FRI_6_ID";
	static string ach_fri_7="ACHIEVEMENT_FRI_7_ID";
	static string ach_fri_8="ACHIEVEMENT_FRI_8_ID";
	static string ach_fri_9="ACHIEVEMENT_FRI_9_ID";
	static string ach_fri_10="ACHIEVEMENT_FRI_10_ID";
	static string ach_fri_11="ACHIEVEMENT_FRI_11_ID";
	static string ach_fri_12="ACHIEVEMENT_FRI_12_ID";
	static string ach_fri_13="ACHIEVEMENT_FRI_13_ID";
	static string ach_fri_14="ACHIEVEMENT_FRI_14_ID";
	static string ach_fri_15="ACHIEVEMENT_FRI_15_ID";
	static string ach_fri_16="ACHIEVEMENT_FRI_16_ID";
	static string ach_fri_17="ACHIEVEMENT_FRI_17_ID";
	static string ach_fri_18="ACHIEVEMENT_FRI_18_ID";
	static string ach_fri_19="ACHIEVEMENT_FRI_19_ID";
	static string ach_fri_20="ACHIEVEMENT_FRI_20_ID";
	static string ach_fri_25="ACHIEVEMENT_FRI_25_ID";


	/// <summary>
	/// Each id in these groups is read only by the public method whose name adds _fc, for example
	/// ach_line_50 by ach_line_50_fc.
	/// </summary>
	static string ach_line_5="ACHIEVEMENT_LINE_5_ID";
	static string ach_line_10="ACHIEVEMENT_LINE_10_ID";
	static string ach_line_20="ACHIEVEMENT_LINE_20_ID";
	static string ach_line_50="ACHIEVEMENT_LINE_50_ID";
	static string ach_line_100="ACHIEVEMENT_LINE_100_ID";
	static string ach_line_500="ACHIEVEMENT_LINE_500_ID";
	static string ach_line_1000="ACHIEVEMENT_LINE_1000_ID";
	static string ach_line_5000="ACHIEVEMENT_LINE_5000_ID";
	static string ach_line_10000="ACHIEVEMENT_LINE_10000_ID";
	static string ach_line_25000="ACHIEVEMENT_LINE_25000_ID";
	static string ach_line_50000="ACHIEVEMENT_LINE_50000_ID";
	static string ach_line_1000000="ACHIEVEMENT_LINE_1000000_ID";

	static string ach_score_1000 = "ACHIEVEMENT_SCORE_1000_ID";
	static string ach_score_5000 = "ACHIEVEMENT_SCORE_5000_ID";
	static string ach_score_10000 = "ACHIEVEMENT_SCORE_10000_ID";
	static string ach_score_15000 = "ACHIEVEMENT_SCORE_15000_ID";
	static string ach_score_25000 = "ACHIEVEMENT_SCORE_25000_ID";
	static string ach_score_50000 = "ACHIEVEMENT_SCORE_50000_ID";
	static string ach_score_100000 = "ACHIEVEMENT_SCORE_100000_ID";
	static string ach_score_150000 = "ACHIEVEMENT_SCORE_150000_ID";
	static string ach_score_250000 = "ACHIEVEMENT_SCORE_250000_ID";
	static string ach_score_500000 = "ACHIEVEMENT_SCORE_500000_ID";
	static string ach_score_5000000 = "ACHIEVEMENT_SCORE_5000000_ID";

	static string green_10="ACHIEVEMENT_GREEN_10_ID";
	static string green_50="ACHIEVEMENT_GREEN_50_ID";
	static string green_250="ACHIEVEMENT_GREEN_250_ID";
	static string green_500="ACHIEVEMENT_GREEN_500_ID";
	static string green_2500="ACHIEVEMENT_GREEN_2500_ID";
	static string green_5000="ACHIEVEMENT_GREEN_5000_ID";
	static string green_10000="ACHIEVEMENT_GREEN_10000_ID";
	static string green_50000="ACHIEVEMENT_GREEN_50000_ID";
	static string green_1000000="ACHIEVEMENT_GREEN_1000000_ID";

	
	static string beige_10="ACHIEVEMENT_BEIGE_10_ID";
	static string beige_50="ACHIEVEMENT_BEIGE_50_ID";
	static string beige_250="ACHIEVEMENT_BEIGE_250_ID";
	static string beige_500="ACHIEVEMENT_BEIGE_500_ID";
	static string beige_2500="ACHIEVEMENT_BEIGE_2500_ID";
	static string beige_5000="ACHIEVEMENT_BEIGE_5000_ID";
	static string beige_10000="ACHIEVEMENT_BEIGE_10000_ID";
	static string beige_50000="ACHIEVEMENT_BEIGE_50000_ID";
	static string beige_1000000="ACHIEVEMENT_BEIGE_1000000_ID";

	static string pink_10="ACHIEVEMENT_PINK_10_ID";
	static string pink_50="ACHIEVEMENT_PINK_50_ID";
	static string pink_250="ACHIEVEMENT_PINK_250_ID";
	static string pink_500="ACHIEVEMENT_PINK_500_ID";
	static string pink_2500="ACHIEVEMENT_PINK_2500_ID";
	static string pink_5000="ACHIEVEMENT_PINK_5000_ID";
	static string pink_10000="ACHIEVEMENT_PINK_10000_ID";
	static string pink_50000="ACHIEVEMENT_PINK_50000_ID";
	static string pink_1000000="ACHIEVEMENT_PINK_1000000_ID";

	static string orange_10="ACHIEVEMENT_ORANGE_10_ID";
	static string orange_50="ACHIEVEMENT_ORANGE_50_ID";
	static string orange_250="ACHIEVEMENT_ORANGE_250_ID";
	static string orange_500="ACHIEVEMENT_ORANGE_500_ID";
	static string orange_2500="ACHIEVEMENT_ORANGE_2500_ID";
	static string orange_5000="ACHIEVEMENT_ORANGE_5000_ID";
	static string orange_10000="ACHIEVEMENT_ORANGE_10000_ID";
	static string orange_50000="ACHIEVEMENT_ORANGE_50000_ID";
	static string orange_1000000="ACHIEVEMENT_ORANGE_1000000_ID";

	static string blue_10="ACHIEVEMENT_BLUE_10_ID";
	static string blue_50="ACHIEVEMENT_BLUE_50_ID";
	static string blue_250="ACHIEVEMENT_BLUE_250_ID";
	static string blue_500="ACHIEVEMENT_BLUE_500_ID";
	static string blue_2500="ACHIEVEMENT_BLUE_2500_ID";
	static string blue_5000="ACHIEVEMENT_BLUE_5000_ID";
	static string blue_10000="ACHIEVEMENT_BLUE_10000_ID";
	static string blue_50000="ACHIEVEMENT_BLUE_50000_ID";
	static string blue_1000000="ACHIEVEMENT_BLUE_1000000_ID";

	/// <summary>
	/// These ids are read only by levels. lvl_1, lvl_3 and lvl_5 are sent for adjusted levels 1, 3
	/// and 5, and fr_free_1 to fr_free_5 for 10, 20, 30, 40 and 50; fin is sent together with
	/// fr_free_5.
	/// </summary>
	static string lvl_1="ACHIEVEMENT_LVL_1_ID";
	static string lvl_3="ACHIEVEMENT_LVL_3_ID";
	static string lvl_5="ACHIEVEMENT_LVL_5_ID";

	static string fr_free_1="ACHIEVEMENT_FR_FREE_1_ID";
	static string fr_free_2="ACHIEVEMENT_FR_FREE_2_ID";
	static string fr_free_3="ACHIEVEMENT_FR_FREE_3_ID";
	static string fr_free_4="ACHIEVEMENT_FR_FREE_4_ID";
	static string fr_free_5="ACHIEVEMENT_FR_FREE_5_ID";

	static string fin="ACHIEVEMENT_FIN_ID";



	// Use this for initialization
	void Start () {
		// Must be set before the coroutine starts, because the failure callback reads it to decide
		// whether to try again.
		try_login = 1;
		// Makes PlayGamesPlatform the Social.Active platform. This has to come before Authenticate
		// is called and before arcade_reit casts Social.Active to PlayGamesPlatform.
		GooglePlayGames.PlayGamesPlatform.Activate ();
		// A delay of 0 still goes through the coroutine, so the failure callback can restart the
		// same routine.
		StartCoroutine (login (0));
	}

	/// <summary>
	/// Reporting 100 percent progress unlocks the achievement in one call. The callback ignores
	/// success, so a failed report is neither retried nor logged. Every *_fc method in this class
	/// follows this pattern with its own id.
	/// </summary>
	public static void green_10_fc () {
		Social.ReportProgress (green_10,100,(bool success) => {
			return;
		});
	}
	public static void green_50_fc () {
		Social.ReportProgress (green_50,100,(bool success) => {
			return;
		});
	}
	public static void green_250_fc () {
		Social.ReportProgress (green_250,100,(bool success) => {
			return;
		});
	}
	public static void green_500_fc () {
		Social.ReportProgress (green_500,100,(bool success) => {
			return;
		});
	}
	public static void green_2500_fc () {
		Social.ReportProgress (green_2500,100,(bool success) => {
			return;
		});
	}
	public static void green_5000_fc () {
		Social.ReportProgress (green_5000,100,(bool success) => {
			return;
		});
	}
	public static void green_10000_fc () {
		Social.ReportProgress (green_10000,100,(bool success) => {
			return;
		});
	}
	public static void green_50000_fc () {
		Social.ReportProgress (green_50000,100,(bool success) => {
			return;
		});
	}
	public static void green_1000000_fc () {
		Social.ReportProgress (green_1000000,100,(bool success) => {
			return;
		});
	}

	/// <summary>
	/// Same pattern for the beige ids; callers decide when each count is reached, since nothing
	/// here checks the number in the name.
	/// </summary>
	public static void beige_10_fc () {
		Social.ReportProgress (beige_10,100,(bool success) => {
			return;
		});
	}
	public static void beige_50_fc () {
		Social.ReportProgress (beige_50,100,(bool success) => {
			return;
		});
	}
	public static void beige_250_fc () {
		Social.ReportProgress (beige_250,100,(bool success) => {
			return;
		});
	}
	public static void beige_500_fc () {
		Social.ReportProgress (beige_500,100,(bool success) => {
			return;
		});
	}
	public static void beige_2500_fc () {
		Social.ReportProgress (beige_2500,100,(bool success) => {
			return;
		});
	}
	public static void beige_5000_fc () {
		Social.ReportProgress (beige_5000,100,(bool success) => {
			return;
		});
	}
	public static void beige_10000_fc () {
		Social.ReportProgress (beige_10000,100,(bool success) => {
			return;
		});
	}
	public static void beige_50000_fc () {
		Social.ReportProgress (beige_50000,100,(bool success) => {
			return;
		});
	}
	public static void beige_1000000_fc () {
		Social.ReportProgress (beige_1000000,100,(bool success) => {
			return;
		});
	}
	/// <summary>
	/// Same pattern for the pink ids.
	/// </summary>
	public static void pink_10_fc () {
		Social.ReportProgress (pink_10,100,(bool success) => {
			return;
		});
	}
	public static void pink_50_fc () {
		Social.ReportProgress (pink_50,100,(bool success) => {
			return;
		});
	}
	public static void pink_250_fc () {
		Social.ReportProgress (pink_250,100,(bool success) => {
			return;
		});
	}
	public static void pink_500_fc () {
		Social.ReportProgress (pink_500,100,(bool success) => {
			return;
		});
	}
	public static void pink_2500_fc () {
		Social.ReportProgress (pink_2500,100,(bool success) => {
			return;
		});
	}
	public static void pink_5000_fc () {
		Social.ReportProgress (pink_5000,100,(bool success) => {
			return;
		});
	}
	public static void pink_10000_fc () {
		Social.ReportProgress (pink_10000,100,(bool success) => {
			return;
		});
	}
	public static void pink_50000_fc () {
		Social.ReportProgress (pink_50000,100,(bool success) => {
			return;
		});
	}
	public static void pink_1000000_fc () {
		Social.ReportProgress (pink_1000000,100,(bool success) => {
			return;
		});
	}
	/// <summary>
	/// Same pattern for the orange ids.
	/// </summary>
	public static void orange_10_fc () {
		Social.ReportProgress (orange_10,100,(bool success) => {
			return;
		});
	}
	public static void orange_50_fc () {
		Social.ReportProgress (orange_50,100,(bool success) => {
			return;
		});
	}
	public static void orange_250_fc () {
		Social.ReportProgress (orange_250,100,(bool success) => {
			return;
		});
	}
	public static void orange_500_fc () {
		Social.ReportProgress (orange_500,100,(bool success) => {
			return;
		});
	}
	public static void orange_2500_fc () {
		Social.ReportProgress (orange_2500,100,(bool success) => {
			return;
		});
	}
	public static void orange_5000_fc () {
		Social.ReportProgress (orange_5000,100,(bool success) => {
			return;
		});
	}
	public static void orange_10000_fc () {
		Social.ReportProgress (orange_10000,100,(bool success) => {
			return;
		});
	}
	public static void orange_50000_fc () {
		Social.ReportProgress (orange_50000,100,(bool success) => {
			return;
		});
	}
	public static void orange_1000000_fc () {
		Social.ReportProgress (orange_1000000,100,(bool success) => {
			return;
		});
	}
	/// <summary>
	/// Same pattern for the blue ids.
	/// </summary>
	public static void blue_10_fc () {
		Social.ReportProgress (blue_10,100,(bool success) => {
			return;
		});
	}
	public static void blue_50_fc () {
		Social.ReportProgress (blue_50,100,(bool success) => {
			return;
		});
	}
	public static void blue_250_fc () {
		Social.ReportProgress (blue_250,100,(bool success) => {
			return;
		});
	}
	public static void blue_500_fc () {
		Social.ReportProgress (blue_500,100,(bool success) => {
			return;
		});
	}
	public static void blue_2500_fc () {
		Social.ReportProgress (blue_2500,100,(bool success) => {
			return;
		});
	}
	public static void blue_5000_fc () {
		Social.ReportProgress (blue_5000,100,(bool success) => {
			return;
		});
	}
	public static void blue_10000_fc () {
		Social.ReportProgress (blue_10000,100,(bool success) => {
			return;
		});
	}
	public static void blue_50000_fc () {
		Social.ReportProgress (blue_50000,100,(bool success) => {
			return;
		});
	}
	public static void blue_1000000_fc () {
		Social.ReportProgress (blue_1000000,100,(bool success) => {
			return;
		});
	}

	/// <summary>
	/// Picks achievements after subtracting 1, so the argument is one more than the level being
	/// rewarded. For example, levels(4) becomes 3 and unlocks lvl_3, and levels(51) becomes 50 and
	/// unlocks fr_free_5 and fin. Any other value, such as levels(7) becoming 6, reports nothing.
	/// </summary>
	public static void levels(int lvl){
		lvl= lvl - 1;
		if (lvl == 1){
			Social.ReportProgress (lvl_1,100,(bool success) => {
				return;
			});
		}
		else if (lvl == 3){
			Social.ReportProgress (lvl_3,100,(bool success) => {
				return;
			});
		}
		else if (lvl == 5){
			Social.ReportProgress (lvl_5,100,(bool success) => {
				return;
			});
		}
		else if (lvl == 10){
			// Adjusted levels 10 to 50 in steps of 10 map in order to fr_free_1 through fr_free_5.
			Social.ReportProgress (fr_free_1,100,(bool success) => {
				return;
			});
		}
		else if (lvl == 20){
			Social.ReportProgress (fr_free_2,100,(bool success) => {
				return;
			});
		}
		else if (lvl == 30){
			Social.ReportProgress (fr_free_3,100,(bool success) => {
				return;
			});
		}
		else if (lvl == 40){
			Social.ReportProgress (fr_free_4,100,(bool success) => {
				return;
			});
		}
		else if (lvl == 50){
			Social.ReportProgress (fr_free_5,100,(bool success) => {
				return;
			});
			// Sent as a second, separate report in the same branch, so adjusted level 50 unlocks
			// both achievements; neither report waits for the other's result.
			Social.ReportProgress (fin,100,(bool success) => {
				return;
			});
		}
	}

	/// <summary>
	/// Waits the given number of seconds, then asks the active platform to sign in the local user.
	/// Authenticate returns at once and reports later through its callback, so any retry has to be
	/// started from inside that callback.
	/// </summary>
	private IEnumerator login(float time){
		yield return new WaitForSeconds(time);
		
		
		Social.localUser.Authenticate ((bool success) => {
			if (success){
				// On success the counter is left unchanged and no further attempt is made.
				str="login - ok";
			}
			else {
				str="login - no";
				// Retries only while attempts remain. The restarted coroutine first yields on
				// WaitForSeconds, so the decrement below runs before that retry's Authenticate is
				// called. With the starting value 1, the first failure retries and sets the
				// counter to 0, and a second failure stops.
				if (try_login > 0){
					StartCoroutine (login (0));
					try_login--;
				}
				
			}
			// handle success or failure
		});
	}

	// Update is called once per frame
	void Update () {

	}


	public static void ach1(int fri){
		if (fri==1 && Social.localUser.authenticated) {
		}
	}
	/// <summary>
	/// Opens the Play Games leaderboard screen for the arcade id. The cast works only while
	/// Social.Active is a PlayGamesPlatform, which holds after Start has called Activate; otherwise
	/// it throws InvalidCastException.
	/// </summary>
	public static void arcade_reit (){
		((PlayGamesPlatform)Social.Active).ShowLeaderboardUI(leaderboard_arcade);
	}

	/// <summary>
	/// Posts an arcade score to the arcade leaderboard and records the outcome in the log and in
	/// str.
	/// </summary>
	public static void arcade_reit_sent (float arc_score) {
		// The cast truncates toward zero, so 1234.9 becomes 1234 and -0.5 becomes 0. A float
		// outside int range gives an unspecified result under C#'s default unchecked conversion.
		int myScore = (int) arc_score;
		// Unlike the other reporters, this callback logs the result and stores it in str. The
		// failure message includes the score that was sent, so the value can be checked in the
		// log.
		Social.ReportScore(myScore, google_plus_sc.leaderboard_arcade, (bool success) => {
			if(success) {
				Debug.Log("arc_score - ok");
				str="arc_score - ok";
			}
			else {
				Debug.Log("arc_score - no, "+myScore);
				str="arc_score - no";
			}
			// handle success or failure
		});
	}
	/// <summary>
	/// Uses the same int truncation as arcade_reit_sent, but posts to the story leaderboard and
	/// discards the result.
	/// </summary>
	public static void story_reit_sent (float sto_score) {
		int myScore = (int) sto_score;
		Social.ReportScore(myScore, google_plus_sc.leaderboard_story, (bool success) => {
			return;
		});
	}


	//ACH
	public static void ach_fri_3_fc () {
		// The fri, line and score groups name their field through google_plus_sc, which reads the
		// same static field as the unqualified colour methods.
		Social.ReportProgress(google_plus_sc.ach_fri_3,100,(bool success) => {
			return;
		});
	}
	public static void ach_fri_4_fc () {
		Social.ReportProgress(google_plus_sc.ach_fri_4,100,(bool success) => {
			return;
		});
	}
	public static void ach_fri_5_fc () {
		Social.ReportProgress(google_plus_sc.ach_fri_5,100,(bool success) => {
			return;
		});
	}
	public static void ach_fri_6_fc () {
		Social.ReportProgress(google_plus_sc.ach_fri_6,100,(bool success) => {
			return;
		});
	}
	public static void ach_fri_7_fc () {
		Social.ReportProgress(google_plus_sc.ach_fri_7,100,(bool success) => {
			return;
		});
	}
	public static void ach_fri_8_fc () {
		Social.ReportProgress(google_plus_sc.ach_fri_8,100,(bool success) => {
			return;
		});
	}
	public static void ach_fri_9_fc () {
		Social.ReportProgress(google_plus_sc.ach_fri_9,100,(bool success) => {
			return;
		});
	}
	public static void ach_fri_10_fc () {
		Social.ReportProgress(google_plus_sc.ach_fri_10,100,(bool success) => {
			return;
		});
	}
	public static void ach_fri_11_fc () {
		Social.ReportProgress(google_plus_sc.ach_fri_11,100,(bool success) => {
			return;
		});
	}
	public static void ach_fri_12_fc () {
		Social.ReportProgress(google_plus_sc.ach_fri_12,100,(bool success) => {
			return;
		});
	}
	public static void ach_fri_13_fc () {
		Social.ReportProgress(google_plus_sc.ach_fri_13,100,(bool success) => {
			return;
		});
	}
	public static void ach_fri_14_fc () {
		Social.ReportProgress(google_plus_sc.ach_fri_14,100,(bool success) => {
			return;
		});
	}
	public static void ach_fri_15_fc () {
		Social.ReportProgress(google_plus_sc.ach_fri_15,100,(bool success) => {
			return;
		});
	}
	public static void ach_fri_16_fc () {
		Social.ReportProgress(google_plus_sc.ach_fri_16,100,(bool success) => {
			return;
		});
	}
	public static void ach_fri_17_fc () {
		Social.ReportProgress(google_plus_sc.ach_fri_17,100,(bool success) => {
			return;
		});
	}
	public static void ach_fri_18_fc () {
		Social.ReportProgress(google_plus_sc.ach_fri_18,100,(bool success) => {
			return;
		});
	}
	public static void ach_fri_19_fc () {
		Social.ReportProgress(google_plus_sc.ach_fri_19,100,(bool success) => {
			return;
		});
	}
	public static void ach_fri_20_fc () {
		Social.ReportProgress(google_plus_sc.ach_fri_20,100,(bool success) => {
			return;
		});
	}
	public static void ach_fri_25_fc () {
		Social.ReportProgress(google_plus_sc.ach_fri_25,100,(bool success) => {
			return;
		});
	}


	/// <summary>
	/// The line milestones unlock only when game code calls these methods; nothing here tracks a
	/// line count.
	/// </summary>
	public static void ach_line_5_fc () {
		Social.ReportProgress(google_plus_sc.ach_line_5,100,(bool success) => {
			return;
		});
	}
	public static void ach_line_10_fc () {
		Social.ReportProgress(google_plus_sc.ach_line_10,100,(bool success) => {
			return;
		});
	}
	public static void ach_line_20_fc () {
		Social.ReportProgress(google_plus_sc.ach_line_20,100,(bool success) => {
			return;
		});
	}
	public static void ach_line_50_fc () {
		Social.ReportProgress(google_plus_sc.ach_line_50,100,(bool success) => {
			return;
		});
	}
	public static void ach_line_100_fc () {
		Social.ReportProgress(google_plus_sc.ach_line_100,100,(bool success) => {
			return;
		});
	}
	public static void ach_line_500_fc () {
		Social.ReportProgress(google_plus_sc.ach_line_500,100,(bool success) => {
			return;
		});
	}
	public static void ach_line_1000_fc () {
		Social.ReportProgress(google_plus_sc.ach_line_1000,100,(bool success) => {
			return;
		});
	}
	public static void ach_line_5000_fc () {
		Social.ReportProgress(google_plus_sc.ach_line_5000,100,(bool success) => {
			return;
		});
	}
	public static void ach_line_10000_fc () {
		Social.ReportProgress(google_plus_sc.ach_line_10000,100,(bool success) => {
			return;
		});
	}
	public static void ach_line_25000_fc () {
		Social.ReportProgress(google_plus_sc.ach_line_25000,100,(bool success) => {
			return;
		});
	}
	public static void ach_line_50000_fc () {
		Social.ReportProgress(google_plus_sc.ach_line_50000,100,(bool success) => {
			return;
		});
	}
	/// <summary>
	/// Highest line milestone; it is reported the same way as the smaller ones, with one 100
	/// percent call.
	/// </summary>
	public static void ach_line_1000000_fc () {
		Social.ReportProgress(google_plus_sc.ach_line_1000000,100,(bool success) => {
			return;
		});
	}
	/// <summary>
	/// Shows the achievement list of whichever platform is Social.Active; after Start has run, that
	/// is Play Games.
	/// </summary>
	public static void achivki_open() {
		Social.ShowAchievementsUI();
	}


	/// <summary>
	/// Score milestones are unlocked only by calling these methods. Nothing here compares a score
	/// with the number in the name, so the caller decides when each threshold is reached.
	/// </summary>
	public static void ach_score_1000_fc () {
		Social.ReportProgress(google_plus_sc.ach_score_1000,100,(bool success) => {
			return;
		});
	}
	
	public static void ach_score_5000_fc () {
		Social.ReportProgress(google_plus_sc.ach_score_5000,100,(bool success) => {
			return;
		});
	}
	public static void ach_score_10000_fc () {
		Social.ReportProgress(google_plus_sc.ach_score_10000,100,(bool success) => {
			return;
		});
	}
	public static void ach_score_15000_fc () {
		Social.ReportProgress(google_plus_sc.ach_score_15000,100,(bool success) => {
			return;
		});
	}
	public static void ach_score_25000_fc () {
		Social.ReportProgress(google_plus_sc.ach_score_25000,100,(bool success) => {
			return;
		});
	}
	public static void ach_score_50000_fc () {
		Social.ReportProgress(google_plus_sc.ach_score_50000,100,(bool success) => {
			return;
		});
	}
	public static void ach_score_100000_fc () {
		Social.ReportProgress(google_plus_sc.ach_score_100000,100,(bool success) => {
			return;
		});
	}
	public static void ach_score_150000_fc () {
		Social.ReportProgress(google_plus_sc.ach_score_150000,100,(bool success) => {
			return;
		});
	}
	public static void ach_score_250000_fc () {
		Social.ReportProgress(google_plus_sc.ach_score_250000,100,(bool success) => {
			return;
		});
	}
	public static void ach_score_500000_fc () {
		Social.ReportProgress(google_plus_sc.ach_score_500000,100,(bool success) => {
			return;
		});
	}
	/// <summary>
	/// Largest score milestone. Like the rest, it is unlocked by a single 100 percent report, and
	/// its result is not checked.
	/// </summary>
	public static void ach_score_5000000_fc () {
		Social.ReportProgress(google_plus_sc.ach_score_5000000,100,(bool success) => {
			return;
		});
	}
}
