/*
 * Empty MonoBehaviour; its only method, Main, does nothing.
 */
using UnityEngine;

[System.Serializable]
public class GamePlay_PaymentManager : MonoBehaviour
{
	public virtual void Main()
	{
	}
}
