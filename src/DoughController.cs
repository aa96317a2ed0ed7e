/*
 * Grows a matching entering collider's object by 0.1 per entry, tweened over one second, until its
 * x scale reaches 1.5, then disables it and sends ToolApplyDone.
 */
using UnityEngine;

public class DoughController : MonoBehaviour {
	
	public GameObject colName, objToNotify;
	void OnTriggerEnter(Collider col){
		if(col.name == colName.name){
			if(col.transform.localScale.x < 1.5f){
				TweenScale.Begin(col.gameObject,1,new Vector3(col.transform.localScale.x+0.1f,col.transform.localScale.y+0.1f,0));
			}else{
				col.enabled = false;
				objToNotify.SendMessage("ToolApplyDone",SendMessageOptions.DontRequireReceiver);
			}
		}
	}
}
