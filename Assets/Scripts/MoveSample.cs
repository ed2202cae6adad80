using UnityEngine;

public class MoveSample : MonoBehaviour{
	
	void Start(){
		
		/* 
		MoveBy can move an object relatively in space by setting an axis value as the x y or z hash.
		(this is how iTween.Init uses it by default)
		another axis hash can be added for more motion.
		*/
		
		iTween.MoveBy(gameObject, iTween.Hash("x", 2, "easeType", "easeInOutExpo", "loopType", "pingPong", "delay", .1));
	}
}
