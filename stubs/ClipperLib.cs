// Stand-in for ClipperLib (Clipper 1), which is not served: it hands polygon offsetting on to Clipper2's ClipperOffset.
using System;
using System.Collections.Generic;
using System.Linq;
using Clipper2Lib;

namespace ClipperLib
{
	public enum JoinType { jtRound }

	public enum EndType { etClosedPolygon }

	public struct IntPoint
	{
		public long X;
		public long Y;

		public IntPoint(double pX, double pY)
		{
			X = (long)Math.Round(pX);
			Y = (long)Math.Round(pY);
		}
	}

	public class ClipperOffset
	{
		private Clipper2Lib.ClipperOffset offset;

		public ClipperOffset(double pMiterLimit, double pArcTolerance)
		{
			offset = new Clipper2Lib.ClipperOffset(pMiterLimit, pArcTolerance);
		}

		public void AddPaths(List<List<IntPoint>> pPaths, JoinType pJoinType, EndType pEndType)
		{
			Paths64 paths = new Paths64(pPaths.Select(p => new Path64(p.Select(q => new Point64(q.X, q.Y)))));
			// pJoinType and pEndType are not read; round joins and closed polygons always apply,
			// the only member each enum has.
			offset.AddPaths(paths, Clipper2Lib.JoinType.Round, Clipper2Lib.EndType.Polygon);
		}

		public void Execute(ref List<List<IntPoint>> pSolution, double pDelta)
		{
			Paths64 solution = new Paths64();
			offset.Execute(pDelta, solution);
			pSolution = solution.Select(p => p.Select(q => new IntPoint(q.X, q.Y)).ToList()).ToList();
		}
	}
}
