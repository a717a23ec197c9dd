/*
 * Debug text showing the rotation count and the car's x position rounded to a whole number.
 */
using UnityEngine;

public class show_rot : MonoBehaviour {
	
public car_shuju  car_shuju;
	
public GameObject  car;
	
void Update () 
{
	  guiText.text = car_shuju.rot_count.ToString()+"     "+car.transform.position.x.ToString("f0");
}

}
