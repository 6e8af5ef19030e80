using UnityEngine;

/// <summary>
/// Common formulas and spatial functions.
/// </summary>
public class KJMath
{
    /// <summary>
    /// Value used as a divider between starting value and target value, to get the next value.
    /// </summary>
    public const float GOLDEN_RATIO = 1.6180339f;

    /// <summary>
    /// Value used as a multiplier towards starting value from target value, to get the next value.
    /// </summary>
    public const float GOLDEN_RATIO_INVERSE = 0.6180339f;

    /// <summary>
    /// Full loop of a circle in radians.
    /// </summary>
    public const float CIRCLE = 6.28318548f;

    /// <summary>
    /// 90 degrees in radians.
    /// </summary>
    public const float RIGHT_ANGLE = 1.57079637f;

    /// <summary>
    /// 45 degrees in radians.
    /// </summary>
    public const float ANGLE_45 = 0.7853982f;

    /// <summary>
    /// Value used as a multiplier for getting Pi's inverse.
    /// </summary>
    public const float PI_RECIP = 1f / 3.14159273f;

    /// <summary>
    /// Get the value converging upon zero so that it will be played within KJConvergeTimer.
    /// </summary>
    /// <param name="originalValue">Value to shift towards zero.</param>
    /// <param name="convergeFactor">Percentage ratio applied to the current value.</param>
    /// <param name="cutoffLimit">Value from zero which will be the cutoff for convergence.</param>
    /// <returns></returns>
	public static float ConvergeToZero(ref float originalValue, float convergeFactor = .8f, float cutoffLimit = .1f)
	{
        if (originalValue == 0) { originalValue = 0; return 0; }

        float difference = -originalValue;
        difference = (difference > 0) ? difference : -difference;
        if (difference < cutoffLimit)
        {
            originalValue = 0;
        }
        else
        {
            originalValue = originalValue * convergeFactor;
        }
        return originalValue;
	}

    /// <summary>
    /// Get the value converging upon a target value so that it will be played within KJConvergeTimer.
    /// </summary>
    /// <param name="originalValue">Value to shift towards targetValue.</param>
    /// <param name="targetValue">Value which will be the destination of the convergence.</param>
    /// <param name="convergeFactor">Percentage ratio applied to the actual difference between the current value and the target.</param>
    /// <param name="cutoffLimit">Value from the target which will be the cutoff for convergence.</param>
    /// <returns></returns>
    public static float ConvergeToTarget(ref float originalValue, float targetValue, float convergeFactor = .3f, float cutoffLimit = .1f)
	{
        if (originalValue == targetValue) { originalValue = targetValue; return originalValue; }
        
		float difference = targetValue - originalValue;
        difference = (difference > 0) ? difference : -difference;
        if (difference < cutoffLimit)
        {
            originalValue = targetValue;
        }
        else
        {
            originalValue += (targetValue - originalValue) * convergeFactor;
        }
        return originalValue;
	}

    /// <summary>
    /// Caps the value passed in within boundaries passed in. Ex: Min 0, Max 255; Result 256 will become 255, and -1 will become 0.
    /// </summary>
    /// <param name="targetValue"></param>
    /// <param name="min"></param>
    /// <param name="max"></param>
    /// <returns></returns>
	public static float Cap(ref float targetValue, float min = 0, float max = 1)
	{
		if(targetValue<min)
		{
			targetValue = min;
		}
		if(targetValue>max)
		{
			targetValue = max;
		}
		return targetValue;
	}

    /// <summary>
    /// Caps the value passed in within boundaries passed in. Ex: Min 0, Max 255; Result 256 will become 255, and -1 will become 0.
    /// </summary>
    /// <param name="targetValue"></param>
    /// <param name="min"></param>
    /// <param name="max"></param>
    /// <returns></returns>
    public static int Cap(ref int targetValue, int min = 0, int max = 100)
	{
		if(targetValue<min)
		{
			targetValue = min;
		}
		if(targetValue>max)
		{
			targetValue = max;
		}
		return targetValue;
	}
    /// <summary>
    /// Calculates the factor of the difference between a percent and a base anchor.
    /// </summary>
    /// <param name="value"></param>
    /// <param name="anchor"></param>
    /// <returns></returns>
    public static float DifferenceFactor(float value, float anchor)
	{
		return (anchor-value)/(anchor);
	}

    /// <summary>
    /// Calculates the angle looking from zero towards the point defined by the arguments.
    /// </summary>
    /// <param name="x"></param>
    /// <param name="y"></param>
    /// <returns></returns>
	public static float DirectionFromVector (float x, float y)
	{
        return DirectionFromPosition(Vector2.zero, new Vector2(x,y));
	}

    /// <summary>
    /// Calculates the angle looking from zero towards the point defined by the arguments.
    /// </summary>
    /// <param name="vector"></param>
    /// <returns></returns>
	public static float DirectionFromVector (Vector2 vector)
	{
        return DirectionFromPosition(Vector2.zero, vector);
    }
    
    /// <summary>
    /// Returns the 2d distance squared between the two positions.
    /// </summary>
    /// <param name="p1"></param>
    /// <param name="p2"></param>
    /// <returns></returns>
	public static float DistanceSquared2d(Vector2 p1, Vector2 p2)
	{
		return ((p2.x-p1.x) * (p2.x-p1.x)) + ((p2.y-p1.y) * (p2.y-p1.y));
	}

    /// <summary>
    /// Returns the 2d distance squared between the two gameObjects' positions.
    /// </summary>
    /// <param name="p1"></param>
    /// <param name="p2"></param>
    /// <returns></returns>
    public static float DistanceSquared2d(GameObject p1, GameObject p2)
	{
		return ((p2.transform.position.x-p1.transform.position.x) * (p2.transform.position.x-p1.transform.position.x)) + ((p2.transform.position.y-p1.transform.position.y) * (p2.transform.position.y-p1.transform.position.y));
	}

    /// <summary>
    /// Returns the 2d local distance between the two gameObjects' positions.
    /// </summary>
    /// <param name="p1"></param>
    /// <param name="p2"></param>
    /// <returns></returns>
    public static float LocalDistance(GameObject p1, GameObject p2)
    {
        return Mathf.Sqrt(((p2.transform.localPosition.x - p1.transform.localPosition.x) * (p2.transform.localPosition.x - p1.transform.localPosition.x)) + ((p2.transform.localPosition.y - p1.transform.localPosition.y) * (p2.transform.localPosition.y - p1.transform.localPosition.y)));
    }

    /// <summary>
    /// Calculates the angle looking from a point towards another.
    /// </summary>
    /// <param name="origin"></param>
    /// <param name="target"></param>
    /// <returns></returns>
    public static float DirectionFromPosition(Vector2 origin, Vector2 target)
	{
        return TreatAngle(Mathf.Atan2(origin.y - target.y, target.x - origin.x) + RIGHT_ANGLE);
    }

    /// <summary>
    /// Calculates the angle looking from a point towards another.
    /// </summary>
    /// <param name="origin"></param>
    /// <param name="target"></param>
    /// <returns></returns>
    public static float DirectionFromPosition(Vector3 origin, Vector3 target)
    {
        return TreatAngle(Mathf.Atan2(origin.y - target.y, target.x - origin.x) + RIGHT_ANGLE);
    }

    /// <summary>
    /// Makes sure an angle is between 0 and a full circle.
    /// </summary>
    /// <param name="angle"></param>
    /// <returns></returns>
    public static float TreatAngle(float angle)
	{
		while(angle >= CIRCLE)
		{
			angle -= CIRCLE;
		}
		while(angle < 0)
		{
			angle += CIRCLE;
		}
		return angle;
    }

    /// <summary>
    /// Gets the closest point on a segment to a given position.
    /// </summary>
    /// <param name="segmentStart"></param>
    /// <param name="segmentEnd"></param>
    /// <param name="targetPoint"></param>
    /// <returns></returns>
	public static Vector2 GetClosestPointToSegment2D(Vector2 segmentStart, Vector2 segmentEnd, Vector2 targetPoint)
	{
		Vector2 A = segmentStart;
		Vector2 B = segmentEnd;
		Vector2 P = targetPoint;
		 
		Vector2 vAB;
		vAB.x = B.x - A.x;
		vAB.y = B.y - A.y;
		 
		Vector2 vAP;
		vAP.x = P.x - A.x;
		vAP.y = P.y - A.y;
		 
		Vector2 vClosest;
 
		// Projection of AP onto AB, as a fraction of the segment's length.
		float t = Vector2.Dot(vAP,vAB) / Vector2.Dot(vAB,vAB);
		if (t < 0 || float.IsNaN(t)) t = 0;
		if (t > 1) t = 1;
 
		vClosest.x = A.x + t * vAB.x;
		vClosest.y = A.y + t * vAB.y;
 
		return vClosest;
	}
	
	/// <summary>
	/// Sets transform's local pos X to val.
	/// </summary>
    /// <param name="transform"></param>
	/// <param name="val"></param>
	public static void SetX(Transform transform, float val)
	{
		Vector3 ppos = transform.localPosition;
		ppos.x = val;
		transform.localPosition = ppos;
	}

	/// <summary>
	/// Sets transform's local pos Y to val.
	/// </summary>
    /// <param name="transform"></param>
	/// <param name="val"></param>
    public static void SetY(Transform transform, float val)
	{
		Vector3 ppos = transform.localPosition;
		ppos.y = val;
		transform.localPosition = ppos;
	}

	/// <summary>
	/// Sets transform's local pos Z to val.
	/// </summary>
    /// <param name="transform"></param>
	/// <param name="val"></param>
    public static void SetZ(Transform transform, float val)
	{
		Vector3 ppos = transform.localPosition;
		ppos.z = val;
		transform.localPosition = ppos;
	}

	/// <summary>
	/// Adds val to transform's local pos X.
	/// </summary>
    /// <param name="transform"></param>
    /// <param name="val"></param>
	public static void AddX(Transform transform, float val)
	{
		Vector3 ppos = transform.localPosition;
		ppos.x += val;
		transform.localPosition = ppos;
	}

	/// <summary>
	/// Adds val to transform's local pos Y.
	/// </summary>
    /// <param name="transform"></param>
    /// <param name="val"></param>
	public static void AddY(Transform transform, float val)
	{
		Vector3 ppos = transform.localPosition;
		ppos.y += val;
		transform.localPosition = ppos;
	}

	/// <summary>
	/// Adds val to transform's local pos Z.
	/// </summary>
    /// <param name="transform"></param>
    /// <param name="val"></param>
	public static void AddZ(Transform transform, float val)
	{
		Vector3 ppos = transform.localPosition;
		ppos.z += val;
		transform.localPosition = ppos;
	}

	/// <summary>
	/// Sets transform's local pos X to val.
	/// </summary>
    /// <param name="behavior"></param>
    /// <param name="val"></param>
    public static void SetX(MonoBehaviour behavior, float val)
	{
		SetX(behavior.transform, val);
	}

	/// <summary>
	/// Sets transform's local pos Y to val.
	/// </summary>
    /// <param name="behavior"></param>
    /// <param name="val"></param>
    public static void SetY(MonoBehaviour behavior, float val)
	{
		SetY(behavior.transform, val);
	}

	/// <summary>
	/// Sets transform's local pos Z to val.
	/// </summary>
    /// <param name="behavior"></param>
    /// <param name="val"></param>
    public static void SetZ(MonoBehaviour behavior, float val)
	{
		SetZ(behavior.transform, val);
	}

	/// <summary>
	/// Adds val to transform's local pos X.
	/// </summary>
    /// <param name="behavior"></param>
    /// <param name="val"></param>
	public static void AddX(MonoBehaviour behavior, float val)
	{
		AddX(behavior.transform, val);
	}

	/// <summary>
	/// Adds val to transform's local pos Y.
	/// </summary>
    /// <param name="behavior"></param>
    /// <param name="val"></param>
	public static void AddY(MonoBehaviour behavior, float val)
	{
		AddY(behavior.transform, val);
	}

	/// <summary>
	/// Adds val to transform's local pos Z.
	/// </summary>
    /// <param name="behavior"></param>
    /// <param name="val"></param>
	public static void AddZ(MonoBehaviour behavior, float val)
	{
		AddZ(behavior.transform, val);
	}
}
