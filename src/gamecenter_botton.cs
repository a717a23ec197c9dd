/*
 * Shows the leaderboard button only while gamecenter_con reports the service available, and
 * handles taps on it. Taps either open the board or start sign-in.
 */
using UnityEngine;

public class gamecenter_botton : MonoBehaviour {
	
	public GameObject botton_gamecenter;
	
	public Camera camera_use;
	

	void Start () {
	// Hidden until Update sees gamecenter_ok.
	botton_gamecenter.active = false;
	}
	
	
	void Update () {
	
		if(gamecenter_con.gamecenter_ok)
		{
			// Checking the state first avoids setting it again every frame.
			if (!botton_gamecenter.active) botton_gamecenter.active = true;
		}
		else
		{
			if (botton_gamecenter.active) botton_gamecenter.active = false;
		}

		
		//////////////////////比foreach好用的for迴圈//////////////////////
		for (int i = 0; i < Input.touchCount; i++) 
		{
			
			Ray ray = camera_use.ScreenPointToRay(new Vector3(Input.touches[i].position.x,Input.touches[i].position.y,0));
			RaycastHit hit = new RaycastHit();
			Physics.Raycast(ray, out hit, 20);
			
			
			//////////////////////TouchPhase.Ended//////////////////////
			if(Input.touches[i].phase == TouchPhase.Ended)
			{
				// Acts only on a touch that ends over the button's collider.
				if (hit.collider == botton_gamecenter.collider)
				{
					// Once the player is signed in, a tap opens the board; otherwise it asks to
					// authenticate.
					if (gamecenter_con.log_up)
					{
					gamecenter_con.show_board = true;	
					}
					else
					{
					GameCenterBinding.authenticateLocalPlayer ();
					}
				}
			}
		  
		}
		
		
	}
}
