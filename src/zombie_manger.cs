/*
 * Steps four materials through a four-frame horizontal strip: every 0.2 seconds, after a random
 * start delay of up to one second, the offset grows by 0.25 and wraps from 1 back to 0.
 */
using UnityEngine;

[System.Serializable]
public class zombie_manger : MonoBehaviour {
	
	public Material[] zombie_mat;
	public float offset;
	
	public void Start (){
		offset=0;
	}

	public void ani(){
		offset+=0.25f;
		if(offset>=1)
		{
			offset=0;
		}

		zombie_mat[0].SetTextureOffset("_MainTex",new Vector2(offset,0));	
		zombie_mat[1].SetTextureOffset("_MainTex",new Vector2(offset,0));	
		zombie_mat[2].SetTextureOffset("_MainTex",new Vector2(offset,0));	
		zombie_mat[3].SetTextureOffset("_MainTex",new Vector2(offset,0));	
		
	}
	
	public void Awake (){
	
	  InvokeRepeating("ani",Random.value,0.2f);
	}

}
