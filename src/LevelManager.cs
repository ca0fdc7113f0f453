using System.Linq;
using UnityEngine;

// Holds The Rules Of The Level In Play
public class LevelManager : MonoBehaviour
{
	private static LevelManager instance;

	public bool DEBUG;
	// Seconds A Swipe Takes
	public float swipeTime;
	public float shapeTolerance;
	// Layer Mask Of The Goal Outline
	public int maskShapeToGoal;
	// Layer Mask Of The Shapes
	public int maskShapeToShape;
	public Level level;
	public float minDistanceToShape;

	void Awake()
	{
		instance = this;
	}

	public static LevelManager Instance()
	{
		return instance;
	}

	// Casts From The Shape Of pDirection Toward The Centre; True When No Other Shape Is Hit
	public bool CanMove(ShapeDirection pDirection, out Vector3 pHitPoint, out float pRayLength, float pDistanceToGoal)
	{
		pHitPoint = Vector3.zero;
		pRayLength = Mathf.Infinity;
		Shape shape = level.shapes.FirstOrDefault(s => s.GetComponent<ShapeControl>().shapeDirection == pDirection);
		if (shape != null)
		{
			foreach (Vector2 vertex in Misc.GetTranslatedVectors(shape.polygonCollider2D.GetPath(0), shape.gameObject))
			{
				foreach (RaycastHit2D hit in Physics2D.RaycastAll(vertex, Misc.GetVectorForDirectionInv(pDirection), pDistanceToGoal, maskShapeToShape))
				{
					// Passes Over Its Own Collider
					if (hit.collider != shape.polygonCollider2D && hit.distance < pRayLength)
					{
						pRayLength = hit.distance;
						pHitPoint = hit.point;
					}
				}
			}
		}
		minDistanceToShape = pRayLength;
		return pRayLength == Mathf.Infinity;
	}
}
