/*
 * Empty MonoBehaviour; the one method, Main, is empty.
 */
using UnityEngine;

[System.Serializable]
public class Launch_RateUs_FirstScreen : MonoBehaviour
{
	public virtual void Main()
	{
	}
}
