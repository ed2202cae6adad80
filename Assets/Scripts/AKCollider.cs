/*
 * An axis-aligned box, given by its centre and full size on each axis, with tests for overlap with
 * another box and for containing a point. Both tests count touching edges as inside.
 */
using UnityEngine;

[System.Serializable]
public struct AKCollider 
{
	public Vector3 position;
	public Vector3 boundSize;
	
	public AKCollider(Vector3 p, Vector3 b)
	{
		position = p;
		boundSize = b;
	}
	
	public bool isCollidingWith(AKCollider other)
	{
		var tempDist = new Vector3();
		var tempBounds = new Vector3();
		tempDist = new Vector3(position.x - other.position.x, position.y - other.position.y, position.z - other.position.z);
		// Absolute distance between the two centres on each axis.
		tempDist = new Vector3(((tempDist.x >= 0) ? tempDist.x : (-tempDist.x)), ((tempDist.y >= 0) ? tempDist.y : (-tempDist.y)), ((tempDist.z >= 0) ? tempDist.z : (-tempDist.z)));
		// Boxes overlap on an axis when the centre gap is at most the sum of half-sizes: sizes 2
		// and 4 give 3, so centres 3 apart collide and 3.1 apart do not.
		tempBounds = new Vector3((boundSize.x + other.boundSize.x) / 2f, (boundSize.y + other.boundSize.y) / 2f, (boundSize.z + other.boundSize.z) / 2f);
		if ((((tempDist.x > tempBounds.x) || (tempDist.y > tempBounds.y)) || (tempDist.z > tempBounds.z)))
		{
			return false;
		}
		else
		{
			return true;
		}
	}
	
	public bool containsPoint(Vector3 point)
	{
		// Like isCollidingWith, boundSize is the full width, so the box reaches half of it each way.
		if ((((((((((point.x >= (position.x - boundSize.x / 2f)) && (point.x <= (position.x + boundSize.x / 2f))) && (point.y >= (position.y - boundSize.y / 2f))) && (point.y <= (position.y + boundSize.y / 2f))) && (point.z >= (position.z - boundSize.z / 2f))) && (point.z <= (position.z + boundSize.z / 2f)))))))
		{
			return true;
		}
		else
		{
			return false;
		}
	}
}
