/*
 * Runs the upgrade shop screen, where touches on four button colliders page through eight items,
 * start a store purchase or return to the game. A purchase is a two-step exchange with
 * StoreKitEventListener, whose static flags are polled each frame. A product request is sent on
 * the buy touch, open_iap then triggers the purchase of the same product_id, and paid or
 * iap_failed closes it. Bought items are stored as PlayerPrefs flags under the keys all_zhi reads,
 * and clear() redraws the current item after each change.
 */
using UnityEngine;

public class buy_ui : MonoBehaviour {
	
	public GameObject botton_buy;
	
	
	public GameObject botton_back;
	
	public GameObject botton_left;
	
	public GameObject botton_right;
	
	/// <summary>
	/// clear() indexes entries 0 to 7, so this needs at least eight entries, in the same order as
	/// the item_id branches.
	/// </summary>
	public GameObject[] buy_item;
	
	public int item_id;
	
	public bool botton_reset;
	
	public GameObject mask;
	
	
	/// <summary>
	/// This is set on the buy touch and reused when open_iap arrives, so it must stay unchanged
	/// until that purchase call is made.
	/// </summary>
	public string product_id;
	
	public AudioClip buy_sound;
	
	public AudioClip no_sound;
	
	public AudioClip botton_sound;
	
	
	public virtual void Start () {
		
		
		clear();
		
		botton_reset = false;
		
		mask.SetActiveRecursively(false);
		
	}
	
	public virtual void Update () {
		for(int i=0; i<Input.touchCount; i++){
        	Ray ray = Camera.main.ScreenPointToRay(new Vector3(Input.touches[i].position.x,Input.touches[i].position.y,0));
        	RaycastHit hit = new RaycastHit();
        	// On a miss, hit stays default with a null collider, so no button branch matches.
        	Physics.Raycast (ray,out hit,20);
			if(Input.touches[i].phase == TouchPhase.Began){
            	if(hit.collider == botton_buy.collider){
					botton_buy.transform.localScale = new Vector3(1.1f,1.1f,1.1f);
					
					// The stored sound setting is passed as the volume, so 0 mutes every clip
					// here.
					AudioSource.PlayClipAtPoint(botton_sound, transform.position,PlayerPrefs.GetInt("sound"));
            	}else if(hit.collider == botton_back.collider){
					botton_back.transform.localScale = new Vector3(1.1f,1.1f,1.1f);
					AudioSource.PlayClipAtPoint(botton_sound, transform.position,PlayerPrefs.GetInt("sound"));
				}else if(hit.collider == botton_left.collider){
					botton_left.transform.localScale = new Vector3(1.1f,1.1f,1.1f);
					AudioSource.PlayClipAtPoint(botton_sound, transform.position,PlayerPrefs.GetInt("sound"));
				}else if(hit.collider == botton_right.collider){
					botton_right.transform.localScale = new Vector3(1.1f,1.1f,1.1f);
					AudioSource.PlayClipAtPoint(botton_sound, transform.position,PlayerPrefs.GetInt("sound"));
				}
				// This is set for any began touch, even one off the buttons; the scale reset below
				// runs only once all fingers lift.
				botton_reset = true;
				
			}
			
			
			
			if(Input.touches[i].phase == TouchPhase.Ended){
				if(hit.collider == botton_buy.collider){
					
					// When payments are unavailable, nothing is requested and only the refusal
					// sound plays.
					if(StoreKitBinding.canMakePayments()){
					
					// The mask stays up until the listener reports paid or iap_failed.
					mask.SetActiveRecursively(true);
					
            		if(item_id == 0)
						product_id = "cz_red_fuel";
					else if(item_id == 1)
						product_id = "cz_green_fuel";
					else if(item_id == 2)
						product_id = "cz_blue_fuel";
					else if(item_id == 3)
						product_id = "cz_red_acc";
					else if(item_id == 4)
						product_id = "cz_green_acc";
					else if(item_id == 5)
						product_id = "cz_blue_acc";
					else if(item_id == 6)
						product_id = "cz_max_speed";
					else if(item_id == 7)
						product_id = "cz_all";
					
					StoreKitBinding.requestProductData(product_id);
					}else{
						AudioSource.PlayClipAtPoint(no_sound, transform.position,PlayerPrefs.GetInt("sound"));
					}
					
				}else if(hit.collider == botton_back.collider){
					// If any single upgrade flag is 1, test01 is chosen; otherwise test01_ad is
					// chosen. The name is stored in loadlevel_new.level_name before the loading
					// scene is opened.
					if(PlayerPrefs.GetInt("red_acc") == 1 || PlayerPrefs.GetInt("green_acc") == 1 || PlayerPrefs.GetInt("blue_acc") == 1 ||PlayerPrefs.GetInt("max_speed") == 1 || PlayerPrefs.GetInt("red_fuel") == 1 || PlayerPrefs.GetInt("green_fuel") == 1 || PlayerPrefs.GetInt("blue_fuel") == 1){
						loadlevel_new.level_name = "test01";
						Application.LoadLevel("loading");
					}else{
						loadlevel_new.level_name = "test01_ad";
						Application.LoadLevel("loading");
					}
					
				}else if(hit.collider == botton_left.collider){
					
					// Left and right wrap through ids 0 to 7: left from 0 goes to 7, and right
					// from 7 goes to 0.
					if(item_id > 0){
					item_id --;
					}else{
					item_id = 7;
					}
					
					clear();
					
				}else if(hit.collider == botton_right.collider){
					if(item_id < 7){
					item_id ++;
					}else{
					item_id = 0;
					}
					clear();
				}
				
				
			}
        }
		if(Input.touchCount == 0 && botton_reset){
			botton_buy.transform.localScale = new Vector3(1,1,1);
						
			botton_back.transform.localScale = new Vector3(1,1,1);
						
			botton_left.transform.localScale = new Vector3(1,1,1);
			
			botton_right.transform.localScale = new Vector3(1,1,1);
			
			botton_reset = false;
			
		}
		// Each listener flag is cleared after it is handled, so each report acts once.
		if(StoreKitEventListener.open_iap){
			do_iap(product_id);
			StoreKitEventListener.open_iap = false;
		}
		
		if(StoreKitEventListener.paid){
		getpaid(StoreKitEventListener.product_id);
		mask.SetActiveRecursively(false);
		StoreKitEventListener.paid = false;
		}
		
		if(StoreKitEventListener.iap_failed){
		
		
		mask.SetActiveRecursively(false);
		StoreKitEventListener.iap_failed = false;
		
		AudioSource.PlayClipAtPoint(no_sound, transform.position,PlayerPrefs.GetInt("sound"));
		}
				
	}
	
	
	
	public virtual void do_iap(string id){
		StoreKitBinding.purchaseProduct(id,1);
		
	}
	
	/// <summary>
	/// An unknown id writes no flag but still plays the purchase sound and refreshes the screen;
	/// cz_all writes all seven flags.
	/// </summary>
	public virtual void getpaid(string paid_id){
		
		if(paid_id == "cz_red_fuel"){
			PlayerPrefs.SetInt("red_fuel",1);
		}else if(paid_id == "cz_green_fuel"){
			PlayerPrefs.SetInt("green_fuel",1);
		}else if(paid_id == "cz_blue_fuel"){
			PlayerPrefs.SetInt("blue_fuel",1);
		}else if(paid_id == "cz_red_acc"){
			PlayerPrefs.SetInt("red_acc",1);
		}else if(paid_id == "cz_green_acc"){
			PlayerPrefs.SetInt("green_acc",1);
		}else if(paid_id == "cz_blue_acc"){
			PlayerPrefs.SetInt("blue_acc",1);
		}else if(paid_id == "cz_max_speed"){
			PlayerPrefs.SetInt("max_speed",1);
		}else if(paid_id == "cz_all"){
		
		PlayerPrefs.SetInt("red_fuel",1);
		PlayerPrefs.SetInt("green_fuel",1);
		PlayerPrefs.SetInt("blue_fuel",1);
		PlayerPrefs.SetInt("red_acc",1);
		PlayerPrefs.SetInt("green_acc",1);
		PlayerPrefs.SetInt("blue_acc",1);
		PlayerPrefs.SetInt("max_speed",1);
		}
		
		
		AudioSource.PlayClipAtPoint(buy_sound, transform.position,PlayerPrefs.GetInt("sound"));
		clear();
		
	}
	
	/// <summary>
	/// Shows only the entry at item_id and hides the buy button when that item is already owned.
	/// Item 7 counts as owned only when all seven flags are 1.
	/// </summary>
	public virtual void clear(){
		for(int j =0; j<8; j++){
			buy_item[j].active = false;
		}
		buy_item[item_id].active = true;
		
		botton_buy.active = true;
		
		if(item_id == 0 && PlayerPrefs.GetInt("red_fuel") == 1)
			botton_buy.active = false;
		else if(item_id == 1 && PlayerPrefs.GetInt("green_fuel") == 1)
			botton_buy.active = false;
		else if(item_id == 2 && PlayerPrefs.GetInt("blue_fuel") == 1)
			botton_buy.active = false;
		else if(item_id == 3 && PlayerPrefs.GetInt("red_acc") == 1)
			botton_buy.active = false;
		else if(item_id == 4 && PlayerPrefs.GetInt("green_acc") == 1)
			botton_buy.active = false;
		else if(item_id == 5 && PlayerPrefs.GetInt("blue_acc") == 1)
			botton_buy.active = false;
		else if(item_id == 6 && PlayerPrefs.GetInt("max_speed") == 1)
			botton_buy.active = false;
		else if(item_id == 7 && PlayerPrefs.GetInt("red_fuel") == 1 && PlayerPrefs.GetInt("green_fuel") == 1 && PlayerPrefs.GetInt("blue_fuel") == 1 && PlayerPrefs.GetInt("red_acc") == 1 && PlayerPrefs.GetInt("green_acc") == 1 && PlayerPrefs.GetInt("blue_acc") == 1 && PlayerPrefs.GetInt("max_speed") == 1)
			botton_buy.active = false;
		
	}

}
