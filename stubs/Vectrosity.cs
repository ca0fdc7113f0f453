// Stand-in for the Vectrosity line library: it keeps each line and its binding to an object, and draws nothing.
using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using UnityEngine;

namespace Vectrosity
{
	public enum Visibility { Dynamic }

	public enum Brightness { None }

	public class VectorLine
	{
		public string name;
		public Vector3[] points;
		public Material material;
		public float width;
		public GameObject gameObject;
		public Visibility visibility;
		public Brightness brightness;

		public VectorLine(string pName, Vector3[] pPoints, Material pMaterial, float pWidth)
		{
			name = pName;
			points = pPoints;
			material = pMaterial;
			width = pWidth;
		}

		// Each 12 Bytes Are One Point: x, y, z As Little-Endian 32-Bit Floats
		public static Vector3[] BytesToVector3Array(byte[] pBytes)
		{
			if (pBytes.Length % 12 != 0)
				throw new ArgumentException("The byte array is no whole number of Vector3 points: " + pBytes.Length + " bytes");
			Vector3[] points = new Vector3[pBytes.Length / 12];
			for (int i = 0; i < points.Length; i++)
				points[i] = new Vector3(Float(pBytes, i * 12), Float(pBytes, i * 12 + 4), Float(pBytes, i * 12 + 8));
			return points;
		}

		private static float Float(byte[] pBytes, int pIndex)
		{
			return BinaryPrimitives.ReadSingleLittleEndian(pBytes.AsSpan(pIndex, 4));
		}
	}

	public static class VectorManager
	{
		public static List<VectorLine> lines = new List<VectorLine>();

		// Binds The Line To The Object
		public static void ObjectSetup(GameObject pGameObject, VectorLine pLine, Visibility pVisibility, Brightness pBrightness)
		{
			pLine.gameObject = pGameObject;
			pLine.visibility = pVisibility;
			pLine.brightness = pBrightness;
			lines.Add(pLine);
		}
	}
}
