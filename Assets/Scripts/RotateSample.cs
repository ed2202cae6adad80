using UnityEngine;

public class RotateSample : MonoBehaviour{
	
	void Start(){
		
		/* 
		This sample makes use of an object's transform.eulerAngles.x axis.  Adding more axes to the movement
		will gradually produce gimbal lock glitches.
		*/
		
		iTween.RotateBy(gameObject, iTween.Hash("x", .25, "easeType", "easeInOutBack", "loopType", "pingPong", "delay", .4));
	}
}
