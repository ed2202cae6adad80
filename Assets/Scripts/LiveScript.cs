/*
 * Keeps the first object carrying this component alive across scene loads and destroys any later
 * copy, using a static flag shared by all instances.
 */
using UnityEngine;

[System.Serializable]
public class LiveScript : MonoBehaviour
{
	[System.NonSerialized]
	public static bool isCreated = false;
	
	public virtual void Awake()
	{
		if (isCreated == true)
		{
			Object.Destroy(gameObject);
		}
		else
		{
			Object.DontDestroyOnLoad(gameObject);
			isCreated = true;
		}
	}
	
	public virtual void Update()
	{
	}
	
	public virtual void Main()
	{
	}
}
