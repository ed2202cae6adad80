using UnityEngine;
using System.Collections;
using System.Text.RegularExpressions;

public class GoogleTextToSpeech : MonoBehaviour {
	
	public static string words = "hi";
				
	
		
		IEnumerator Start() {
			 
		 	// Collapses each whitespace run into one space, then percent-encodes the text: a space as
		 	// %20, and '&', '#' and letters beyond ASCII too, so they stay in the q parameter.
		 	Regex rgx = new Regex(@"\s+");
		    string result = System.Uri.EscapeDataString(rgx.Replace(words," "));
		string url = "http://translate.google.com/translate_tts?tl=en&q="+result;

		// The response is fetched but not played here.
		WWW www = new WWW (url);
		yield return www;
		}
}
