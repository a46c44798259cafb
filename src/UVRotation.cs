/*
 * Scrolls the main texture of every material on this renderer each frame, at separate horizontal
 * and vertical speeds.
 */
using UnityEngine;

public class UVRotation : MonoBehaviour {
	public float uSpeed;
	public float vSpeed;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		for(var i = 0; i < renderer.materials.Length; i++ ) {
			Material mat = renderer.materials[i];

			if (mat) 
			{
				// The offset is speed times total elapsed time, not a running sum, e.g. uSpeed
				// 0.25 at 8 seconds gives 2.
				mat.SetTextureOffset("_MainTex", new Vector2(Time.time * uSpeed, Time.time * vSpeed));
			}
		}
	}
}
