/*
 * On Start, replaces this GUITexture's image with Language.finalButtonTextures at index serial,
 * when the index is within buttonsCount and the entry exists. Otherwise the texture set on the
 * component stays.
 */
using System;
using UnityEngine;

[Serializable]
public class StaticGUI : MonoBehaviour
{
	private Texture2D normalTexture;

	public int serial;

	public StaticGUI()
	{
	}

	public virtual void Awake()
	{
	}

	public virtual void Start()
	{
		if (this.serial <= Language.buttonsCount && Language.finalButtonTextures[this.serial] != null)
		{
			base.GetComponent<GUITexture>().texture = Language.finalButtonTextures[this.serial];
		}
		this.normalTexture = (Texture2D)base.GetComponent<GUITexture>().texture;
	}

	public virtual void Main()
	{
	}
}
