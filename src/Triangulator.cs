using System.Collections.Generic;
using System.Linq;
using UnityEngine;

// Splits A Simple Polygon Of Either Winding Into Triangles By Ear Clipping
public class Triangulator
{
	private Vector2[] points;

	public Triangulator(Vector2[] pPoints)
	{
		points = pPoints;
	}

	// Gives n - 2 Triangles As Index Triples Into The Points
	public int[] Triangulate()
	{
		List<int> indices = new List<int>();
		List<int> left = Enumerable.Range(0, points.Length).ToList();
		float winding = 0;
		for (int i = 0; i < points.Length; i++)
			winding += Cross(points[i], points[(i + 1) % points.Length], new Vector2(0, 0));

		while (left.Count >= 3)
		{
			// Takes The First Ear, Else The First Corner
			int ear = Enumerable.Range(0, left.Count).FirstOrDefault(i => IsEar(left, i, winding));
			int count = left.Count;
			indices.Add(left[(ear + count - 1) % count]);
			indices.Add(left[ear]);
			indices.Add(left[(ear + 1) % count]);
			left.RemoveAt(ear);
		}
		return indices.ToArray();
	}

	// A Convex Corner Whose Triangle Holds No Other Point
	private bool IsEar(List<int> pLeft, int pIndex, float pWinding)
	{
		int count = pLeft.Count;
		Vector2 a = points[pLeft[(pIndex + count - 1) % count]];
		Vector2 b = points[pLeft[pIndex]];
		Vector2 c = points[pLeft[(pIndex + 1) % count]];
		if (Cross(a, b, c) * pWinding <= 0)
			return false;
		return !pLeft.Select(i => points[i]).Any(p => !p.Equals(a) && !p.Equals(b) && !p.Equals(c)
			&& Cross(a, b, p) * pWinding >= 0 && Cross(b, c, p) * pWinding >= 0 && Cross(c, a, p) * pWinding >= 0);
	}

	// Twice The Signed Area Of The Triangle
	private static float Cross(Vector2 pA, Vector2 pB, Vector2 pC)
	{
		return (pB.x - pA.x) * (pC.y - pA.y) - (pB.y - pA.y) * (pC.x - pA.x);
	}
}
