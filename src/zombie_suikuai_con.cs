/*
 * Cycles through indices 0 to 9 of zombie_suikuai: each suikuai call moves the next object to pos
 * and gives it a whole-degree z tilt from -80 to -1, a uniform scale from 2.1 to 2.7 and one of
 * three animations.
 */
using UnityEngine;

[System.Serializable]
public class zombie_suikuai_con : MonoBehaviour {
	
	public GameObject[] zombie_suikuai;
	public int suikuai_id;
	
	public float random_zhi;
	// Use this for initialization
	public void  Start (){
		
		suikuai_id=0;
	
	}
	
	public void suikuai(Vector3 pos){
		
		// The index grows before use, so the first call after Start uses index 1 and index 0 comes
		// after index 9.
		suikuai_id+=1;
		if(suikuai_id>9)
		suikuai_id=0;
		
		zombie_suikuai[suikuai_id].transform.position=pos;
		
		var localEulerAngles = zombie_suikuai[suikuai_id].transform.localEulerAngles;
		localEulerAngles.z = Random.Range(-80, 0);	
		zombie_suikuai[suikuai_id].transform.localEulerAngles = localEulerAngles;
		
		random_zhi=Random.Range(2.1f,2.7f);
		zombie_suikuai[suikuai_id].transform.localScale=new Vector3(random_zhi,random_zhi,random_zhi);
		
		random_zhi=Random.value;
		if(random_zhi>0.66f)
			zombie_suikuai[suikuai_id].animation.Play("zombie_suikuai_ani01");
			
		else if(random_zhi>0.33f)
			zombie_suikuai[suikuai_id].animation.Play("zombie_suikuai_ani02");
			
		else
		 	zombie_suikuai[suikuai_id].animation.Play("zombie_suikuai_ani03");
	}
}
