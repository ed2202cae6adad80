// Plain stand-in for the native sign-in service (the play-services connection) that
// JSUseExample messages: it sits on JSUseExample's object, and on ConnectToPlaySertivce says so and
// answers at once by sending PlayerConnectd back to that object.
using UnityEngine;

public class SignIn : MonoBehaviour
{
	void ConnectToPlaySertivce()
	{
		print("sign-in: connecting");
		SendMessage("PlayerConnectd");
	}
}
