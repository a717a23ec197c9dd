/*
 * Lays ground pieces ahead of the car. When the car comes within 10 units of the current piece's
 * end, one frame picks the next index at random from a range that shifts higher with distance. A
 * later frame moves that piece to the current end, activates it and makes it current. move_ground
 * then blocks further placement until the car is 10 units past the new piece's start.
 */
using UnityEngine;

public class ground_manager : MonoBehaviour {
	
	public GameObject[] ground;
	public GameObject[] ground_end;
	
	public int ground_id;
	public int next_groud_id;
	
	public GameObject car;
	
	public bool move_ground;
	
	void Start () {
		
		ground_id = 0;
		
		move_ground = false;
	}
	
	
	void Update () {
		
		
		if (car.transform.position.x > ground_end[ground_id].transform.position.x - 10 && !move_ground)
		{
			
			// If the pick equals the current piece, this branch picks again on the next frame
			// until it differs.
			if (next_groud_id == ground_id)
			{   
				
				if (car.transform.position.x < 150)
				{
					// The integer Random.Range excludes its upper bound, so this picks 0 to 2.
					// From 800 onward only 3 or 4 are possible, so both arrays need at least five
					// elements.
					next_groud_id = Random.Range(0,3);	
					
				}
				else if (car.transform.position.x < 300)
				{
					next_groud_id = Random.Range(0,4);	
				}
				else if (car.transform.position.x < 450)
				{
					next_groud_id = Random.Range(0,5);	
					
				}
				else if (car.transform.position.x < 600)
				{
					next_groud_id = Random.Range(1,5);	
				}
				else if (car.transform.position.x < 800)
				{
					next_groud_id = Random.Range(2,5);	
				}
				else
				{
					next_groud_id = Random.Range(3,5);
				}
			}
			else
			{
				Vector3 pos = ground[next_groud_id].transform.position;
				// Only x changes, so the new piece starts where the current one ends.
				pos.x = ground_end[ground_id].transform.position.x;
				ground[next_groud_id].transform.position = pos;
				
				ground[next_groud_id].SetActiveRecursively(true);
				
				
				ground_id = next_groud_id;
				
				
				move_ground = true;
				
			}
		}

		
		else if 
		(car.transform.position.x > ground[next_groud_id].transform.position.x + 10 && move_ground)
		{
			move_ground = false;	
		}
		
		
	}
}
