/*
 * Turns seven saved upgrade flags into static tuning values that other scripts read, such as
 * car_con capping car_speed at max_speed, and shows a marker object for some bought upgrades. The
 * values are set only in Start, so a flag changed by a purchase takes effect only when a scene
 * holding this component starts again.
 */
using UnityEngine;

public class all_zhi : MonoBehaviour {
	//ガソリン10リットルで時速何キロになるか
	public static float max_red_acc;
	public static float max_green_acc;
	public static float max_blue_acc;
	//これは真の最高時速
	public static float max_speed;
	//ガソリン10リットルの量がいくつか
	public static float max_red_fuel;
	public static float max_green_fuel;
	public static float max_blue_fuel;
	//各アイテムの値が増した時の描画
	public GameObject daodan_speed;
	
	public GameObject daodan_red_fuel;
	
	public GameObject daodan_green_fuel;
	
	public GameObject daodan_blue_fuel;
	
	
	/// <summary>
	/// Each flag is read with GetInt, which returns 0 for a missing key, so a fresh install gets
	/// the base values. Any nonzero value, such as the 1 written after a purchase, selects the
	/// higher value.
	/// </summary>
	public virtual void Start () {
		//------------加速------------
		if(PlayerPrefs.GetInt("red_acc") == 0){
			max_red_acc = 1.2f;
			daodan_red_fuel.renderer.enabled = false;
		}else{
			max_red_acc = 1.8f;
			daodan_red_fuel.renderer.enabled = true;
		}
		
		if(PlayerPrefs.GetInt("green_acc") == 0){
			max_green_acc = 1.2f;
			daodan_green_fuel.renderer.enabled = false;
			
		}else{
			max_green_acc = 1.8f;
			daodan_green_fuel.renderer.enabled = true;
		}
		
		if(PlayerPrefs.GetInt("blue_acc") == 0){
			max_blue_acc = 2;
			daodan_blue_fuel.renderer.enabled = false;
			
		}else{
			max_blue_acc = 3;
			daodan_blue_fuel.renderer.enabled = true;
		}
		
		//--------------最高速度----------
		if(PlayerPrefs.GetInt("max_speed") == 0){
			max_speed = 6.4f;
			daodan_speed.renderer.enabled = false;
			
		}else{
			max_speed = 7.5f;
			daodan_speed.renderer.enabled = true;
		}
		
			//--------------瓶の量---------
		if(PlayerPrefs.GetInt("red_fuel") == 0){
			// The three fuel values have no marker object; the flag only picks 0.9 or 1.2.
			max_red_fuel = 0.9f;
		}else{
			max_red_fuel = 1.2f;
		}	
			
		if(PlayerPrefs.GetInt("green_fuel") == 0){
			max_green_fuel = 0.9f;
		}else{
			max_green_fuel = 1.2f;
		}	
		
		if(PlayerPrefs.GetInt("blue_fuel") == 0){
			max_blue_fuel = 0.9f;
		}else{
			max_blue_fuel = 1.2f;
		}
		
	}

	public virtual void Update () {
		
	}
}
