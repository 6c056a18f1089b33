using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// エンディングテーマの歌詞: shows Textures.ending_lylic one after another over the ending theme.
/// </summary>
[Serializable]
public class EndingLylic : MonoBehaviour
{
	public GameObject lylic;
	public float LYLIC_TIME = 8f;

	public virtual void StartTheme()
	{
		StartCoroutine(PlayTheme());
	}

	public virtual IEnumerator PlayTheme()
	{
		lylic.SetActiveRecursively(true);
		for(int i = 0; i < Textures.LYLICMAX; i ++)
		{
			lylic.renderer.material.mainTexture = Textures.ending_lylic[i];
			yield return new WaitForSeconds(LYLIC_TIME);
		}
		lylic.SetActiveRecursively(false);
	}
}
