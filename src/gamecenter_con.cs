/*
 * Controls the leaderboard service across scenes through static flags. Start records whether the
 * service is available. Update then requests authentication once, polls the result into log_up,
 * and while signed in reports the stored best once and again each time do_report is set. It also
 * opens the board when show_board is set. While the service is unavailable, both requests are
 * dropped.
 */
using UnityEngine;

public class gamecenter_con : MonoBehaviour {

	public static bool gamecenter_ok;
	
	public static bool login, log_up;
	
	public bool first_report;
	
	public static bool do_report;
	
	public static bool show_board;	
	
	public long int64_score;
	
	public void Awake () {
	
		// The object survives scene loads, so the flags and first_report carry across scenes.
		DontDestroyOnLoad(gameObject);

		login = false;	
		gamecenter_ok = false;
		log_up = false;
		
		first_report = false;
		do_report = false;
		
	}
	
	
	public void Start () {
		
		gamecenter_ok = GameCenterBinding.isGameCenterAvailable();
		
	}
	
	public void Update () {
		
		if (gamecenter_ok )
		{
			if (!login)
			{
			GameCenterBinding.authenticateLocalPlayer ();
			// login only records that authentication was requested. Whether it succeeded is polled
			// into log_up on later frames.
			login = true;
			}
			else log_up = GameCenterBinding.isPlayerAuthenticated();
			
			if (log_up)
			{
				if (!first_report)
				{
				   report();
				   first_report = true;	
				}
				
				if (do_report)
				{
				   report();
				   do_report = false;
				}
	
				
				if (show_board)
				{
				GameCenterBinding.showLeaderboardWithTimeScope(GameCenterLeaderboardTimeScope.AllTime);	
				show_board = false;
				}
			}
			
		}
		else
		{
		if (show_board) show_board = false;
		if (do_report) do_report = false;
		}
		
	}
	
	
	public void report(){
		// Reports the best distance stored in PlayerPrefs, not the distance of the last run.
		GameCenterBinding.reportScore (PlayerPrefs.GetInt ("best_dis"), "cz_distance" );
		
	}
}
