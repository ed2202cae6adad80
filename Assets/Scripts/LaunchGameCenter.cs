/*
 * Empty MonoBehaviour whose single Main method has no body.
 */
using UnityEngine;

[System.Serializable]
public class LaunchGameCenter : MonoBehaviour
{
	public virtual void Main()
	{
	}
}
