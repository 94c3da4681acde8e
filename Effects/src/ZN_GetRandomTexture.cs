using UnityEngine;

[System.Serializable]
public class ZN_GetRandomTexture : MonoBehaviour
{
	public Texture[] textures;

	public float rndNr;

	public void Awake()
	{
		// Maps to an index from 0 to n-1. With n = 4 and value 0.6, ceil(2.4) - 1 = 2; a value of
		// exactly 0 takes index 0.
		rndNr = Mathf.Ceil(Random.value * textures.Length);
		rndNr = Mathf.Max(rndNr - 1f, 0f);
		GetComponent<Renderer>().material.mainTexture = textures[(int)rndNr];
	}

	public void Update()
	{
	}
}
