// Replacement for Interpolate: the points of a Catmull-Rom spline through a list of control points.
using System.Collections.Generic;
using UnityEngine;

public static class Interpolate
{
	/// <summary>
	/// slices points per segment between neighbouring nodes, then the last node (the first again when
	/// loop). Without loop the end nodes stand in for their missing outer neighbours.
	/// </summary>
	public static IEnumerable<Vector3> NewCatmullRom(Vector3[] nodes, int slices, bool loop)
	{
		int n = nodes.Length;
		if (n == 0) yield break;
		int steps = (slices > 0) ? slices : 1;
		int segments = loop ? n : n - 1;
		for (int i = 0; i < segments; ++i)
		{
			Vector3 p0 = Node(nodes, i - 1, loop);
			Vector3 p1 = Node(nodes, i, loop);
			Vector3 p2 = Node(nodes, i + 1, loop);
			Vector3 p3 = Node(nodes, i + 2, loop);
			for (int s = 0; s < steps; ++s)
			{
				yield return CatmullRom(p0, p1, p2, p3, (float)s / steps);
			}
		}
		yield return loop ? nodes[0] : nodes[n - 1];
	}

	static Vector3 Node(Vector3[] nodes, int i, bool loop)
	{
		int n = nodes.Length;
		if (loop) return nodes[((i % n) + n) % n];
		return nodes[System.Math.Min(System.Math.Max(i, 0), n - 1)];
	}

	/// <summary>The point at t (0..1) on the curve from p1 to p2, shaped by p0 and p3.</summary>
	static Vector3 CatmullRom(Vector3 p0, Vector3 p1, Vector3 p2, Vector3 p3, float t)
	{
		float t2 = t * t;
		float t3 = t2 * t;
		return 0.5f * ((2f * p1)
			+ (p2 - p0) * t
			+ (2f * p0 - 5f * p1 + 4f * p2 - p3) * t2
			+ (3f * p1 - p0 - 3f * p2 + p3) * t3);
	}
}
