using UnityEngine;

/// <summary>
/// A weapon trail. TrailPlayer turns Emit on for the attack window of the animation and passes the
/// animation's speed.
/// </summary>
public class TrailMaker : MonoBehaviour
{
	public bool Emit = false;
	public float animationSpeed = 1f;
}
