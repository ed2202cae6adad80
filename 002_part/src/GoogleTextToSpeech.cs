using UnityEngine;
using System.Collections;
using System.Text.RegularExpressions;

public class GoogleTextToSpeech : MonoBehaviour {
	
	public static string words = "hi";
				
	
		
		IEnumerator Start() {
			 
		 	// Collapses each whitespace run into one URL-encoded space.
		 	Regex rgx = new Regex(@"\s+");
		    string result = rgx.Replace(words,"%20");
		string url = "http://translate.google.com/translate_tts?tl=en&q="+result;

		// The response is fetched but not played here.
		WWW www = new WWW (url);
		yield return www;
		}
}
