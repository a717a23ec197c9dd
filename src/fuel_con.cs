/*
 * Drains three fuel tanks in a fixed order and sets the car's acceleration from the tank in use.
 * The boost tank empties first, then the additional tank, then the basic one. Drain rates are
 * higher while car_move is true, and each tank's matching maximum acceleration from all_zhi is
 * written to car_con.acc. have_fuel turns false only once all three tanks are empty, and
 * final_score reads it to end the run. Each tank is then clamped to its maximum and drawn as the x
 * scale of its bar.
 */
using UnityEngine;

public class fuel_con : MonoBehaviour {
	
	public GameObject basic_fuel;
	public GameObject additional_fuel;
	public GameObject boost_fuel;
	
	/// <summary>
	/// These are static so other scripts can read or change them. Start resets them to the all_zhi
	/// maximums.
	/// </summary>
	public static float basic_fuel_zhi, additional_fuel_zhi, boost_fuel_zhi;
	
	public car_con car_con;
	
	public static bool have_fuel;
	
	public static bool car_move;
	
	void Start () {
		
		basic_fuel_zhi = all_zhi.max_red_fuel;
		additional_fuel_zhi = all_zhi.max_green_fuel;
		boost_fuel_zhi = all_zhi.max_blue_fuel;

		have_fuel = true;
	
	}
	
	void Update () {

		if(car_move)
		{
			
			//////////////////////先扣保留空間的//////////////////////
			if (boost_fuel_zhi > 0)
			{   
				// While moving, the three tanks drain at 0.4, 0.25 and 0.12 per second. While
				// idle, the rates below are 0.1, 0.06 and 0.04. A basic tank of 1 lasts about 8.3
				// seconds while moving.
				boost_fuel_zhi -= Time.deltaTime*0.4f;
				
				
				car_con.acc = all_zhi.max_blue_acc;  	
			}
			
			else
			{
				// This pulls the small negative overshoot from the last subtraction back to zero.
				boost_fuel_zhi = 0;
				
				
				if (additional_fuel_zhi > 0)
				{
					additional_fuel_zhi -= Time.deltaTime*0.25f;
					
					car_con.acc = all_zhi.max_green_acc;  
				}
				
				else
				{   
					additional_fuel_zhi = 0;	
					
					if (basic_fuel_zhi > 0)
					{	
						basic_fuel_zhi -= Time.deltaTime*0.12f;	
						
						car_con.acc = all_zhi.max_red_acc;  	
					}
					
					else
					{
					basic_fuel_zhi = 0;
					   
					// This is reached only when the boost, additional and basic tanks are all at
					// zero.
					have_fuel = false;	   
					}
				}
			}
		}
		else
		{   
			//////////////////////先扣保留空間的//////////////////////
			if (boost_fuel_zhi > 0)
			{   
				
				boost_fuel_zhi -= Time.deltaTime*0.1f;
				
				
				
				car_con.acc = all_zhi.max_blue_acc;  
			}
			
			else
			{
				boost_fuel_zhi = 0;
				
				if (additional_fuel_zhi > 0)
				{
					
					additional_fuel_zhi -= Time.deltaTime*0.06f;
					
					car_con.acc = all_zhi.max_green_acc;  
				}
				
				else
				{   
					additional_fuel_zhi = 0;	
					
					if (basic_fuel_zhi > 0)
					{	
						basic_fuel_zhi -= Time.deltaTime*0.04f;	
						
						car_con.acc = all_zhi.max_red_acc;  	
					}
					
					else
					{
					basic_fuel_zhi = 0;
					
					have_fuel = false;
					}
				}
				
			}
		}
		
		
		//////////////////////讓油箱回彈//////////////////////
		if (basic_fuel_zhi > all_zhi.max_red_fuel) basic_fuel_zhi = all_zhi.max_red_fuel;
		// A tank value above its maximum is cut back to that maximum.
		if (additional_fuel_zhi > all_zhi.max_green_fuel) additional_fuel_zhi = all_zhi.max_green_fuel;
		if (boost_fuel_zhi > all_zhi.max_blue_fuel) boost_fuel_zhi = all_zhi.max_blue_fuel;
		
		// Any tank above zero sets have_fuel back to true, even after it had gone false.
		if (basic_fuel_zhi>0 || additional_fuel_zhi>0 || boost_fuel_zhi>0)
		have_fuel = true;
		
		
		//////////////////////更改油箱尺寸//////////////////////
		// The bar x scale equals the fuel value, so fuel values are also bar widths.
		Vector3 basic_scale = basic_fuel.transform.localScale;
		basic_scale.x = basic_fuel_zhi;
		basic_fuel.transform.localScale = basic_scale;
		
		Vector3 additional_scale = additional_fuel.transform.localScale;
		additional_scale.x = additional_fuel_zhi;
		additional_fuel.transform.localScale = additional_scale;
		
		
		Vector3 boost_scale = boost_fuel.transform.localScale;
		boost_scale.x = boost_fuel_zhi;
		boost_fuel.transform.localScale = boost_scale;
	}
}
