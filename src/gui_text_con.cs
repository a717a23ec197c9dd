/*
 * Displays the live distance and the stored best on text meshes, each with a shadow copy. The best
 * is written once in Start, and the distance every frame using the same x times 9 scale as
 * final_score.
 */
using UnityEngine;

public class gui_text_con : MonoBehaviour {
	
	public TextMesh textmesh;
	
	public GameObject dis_text;
	public GameObject dis_text_shadow;
	
	public GameObject best_text;
	public GameObject best_text_shadow;
	
	public int score;
	
	public GameObject car;
	
	
	void Start () {
	
	   textmesh  = best_text.GetComponent(typeof(TextMesh)) as TextMesh;
       textmesh.text = PlayerPrefs.GetInt ("best_dis").ToString( "f0" );
	   
	   textmesh  = best_text_shadow.GetComponent(typeof(TextMesh)) as TextMesh;
       textmesh.text = PlayerPrefs.GetInt ("best_dis").ToString( "f0" );	
	}
	
	
	void Update () {
	
	   // The cast truncates, so an x of 10.5 gives 94.
	   score = (int)(car.transform.position.x*9);
	   
	   textmesh  = dis_text.GetComponent(typeof(TextMesh)) as TextMesh;
       textmesh.text = score.ToString( "f0" );
	   
	   textmesh  = dis_text_shadow.GetComponent(typeof(TextMesh)) as TextMesh;
       textmesh.text = score.ToString( "f0" );	
	
	}
}
