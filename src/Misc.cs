using System.Linq;
using UnityEngine;

// Vector Helpers Shared By The Shapes
public static class Misc
{
	// Drops The z Of Each Vector
	public static Vector2[] GetVector2(Vector3[] pVectors)
	{
		return pVectors.Select(v => (Vector2)v).ToArray();
	}

	// Scales, Rotates, Then Moves Each Point
	public static Vector2[] GetTranslatedVectors(Vector2[] pVectors, Quaternion pRotation, Vector3 pTranslation, Vector3 pScale)
	{
		return pVectors.Select(v => (Vector2)(pRotation * new Vector3(v.x * pScale.x, v.y * pScale.y, 0) + pTranslation)).ToArray();
	}

	// Moves Points Into World Space Through The Object's Transform
	public static Vector2[] GetTranslatedVectors(Vector2[] pVectors, GameObject pGameObject)
	{
		Transform transform = pGameObject.transform;
		return GetTranslatedVectors(pVectors, transform.rotation, transform.position, transform.localScale);
	}

	// Unit Vector From The Shape's Side Toward The Centre
	public static Vector2 GetVectorForDirectionInv(ShapeDirection pDirection)
	{
		switch (pDirection)
		{
		case ShapeDirection.LEFT:
			return new Vector2(1, 0);
		case ShapeDirection.RIGHT:
			return new Vector2(-1, 0);
		case ShapeDirection.UP:
			return new Vector2(0, -1);
		case ShapeDirection.DOWN:
			return new Vector2(0, 1);
		default:
			return new Vector2(0, 0);
		}
	}
}
