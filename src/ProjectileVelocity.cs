using UnityEngine;

/* This script file is used to calculate the velocity to a particular object to hit a target to move fixed parabolic path 
With fixed angle upwards power can be increased or decreased */
public class ProjectileVelocity : MonoBehaviour
{

	/// <summary>
	/// Returns the launch speed for a shot pitched up by angle degrees. As a side effect it turns
	/// objectToMove toward the target and tilts it. For a level target, angle 45, distance 10 and
	/// gravity -9.81, the result is sqrt(10 × 9.81 × 1 / 1) ≈ 9.9.
	/// </summary>
	public static float projectile_speed (Vector3 targetPoint, Transform objectToMove, float angle)
	{

		// mfind the target point
		Vector3 target = new Vector3 (targetPoint.x, objectToMove.position.y, targetPoint.z);
		// Looking at a point at the mover's own height keeps the facing horizontal, so vAngle is
		// the target's elevation.
		objectToMove.LookAt (target);
        Vector3 vVector = (targetPoint - objectToMove.position).normalized;
		float vAngle = Vector3.Angle (vVector, objectToMove.forward);
		objectToMove.Rotate (-angle, 0, 0);
		float angleR = 2 * angle;
		float distances = Vector3.Distance (targetPoint, objectToMove.position);
		float cosSquared = Mathf.Cos (vAngle * Mathf.Deg2Rad);
		cosSquared *= cosSquared;
		
		//  both target above and beloq overing angle area all need to be  rolushate as per formula
		if (targetPoint.y > objectToMove.position.y) {
			float nr1 = angleR - vAngle;
			float dr1 = Mathf.Sin (nr1 * Mathf.Deg2Rad);
			float d2 = Mathf.Sin (vAngle * Mathf.Deg2Rad);
			float nr = distances * Mathf.Abs (Physics.gravity.y) * cosSquared;
			float dr = dr1 - d2;
			// Abs keeps Sqrt away from a negative argument.
			return Mathf.Sqrt (Mathf.Abs (nr / dr));
        }
        // Targets at or below launch height take this branch, with the elevation added instead of
        // subtracted.
        float an1 = angleR + vAngle;
        float dr11 = Mathf.Sin(an1 * Mathf.Deg2Rad);
        float d21 = Mathf.Sin(vAngle * Mathf.Deg2Rad);
        float n1 = distances * Mathf.Abs(Physics.gravity.y) * cosSquared;
        float d11 = dr11 + d21;
        return Mathf.Sqrt(Mathf.Abs(n1 / d11));

    }
}
