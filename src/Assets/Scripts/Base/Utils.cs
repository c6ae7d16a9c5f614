/*
 * Static helpers: a cached lookup of the player's car, the signed difference between two headings,
 * a level line-of-sight test to the player blocked only by Building or Terrain colliders, and
 * swapping one material slot on a renderer. The line-of-sight test reads the player through the
 * cached Player property.
 */
using UnityEngine;

public class Utils {
	/// <summary>
	/// Searches for the Player-tagged object only while the cache is null, then keeps its PlayerCar
	/// for later calls.
	/// </summary>
	public static PlayerCar Player {
		get {
			if (player == null) {
				GameObject go = GameObject.FindGameObjectWithTag("Player");
				player = go.GetComponent<PlayerCar>();
			}
			return player;
		}
	}

	/// <summary>
	/// Signed turn from heading alpha1 to alpha2 in degrees: after wrapping both into -180..180, it
	/// is alpha2 - alpha1, shifted by 360 where that would go the long way round. Example: 30 to
	/// -170 differs by -200, so it returns 360 - 170 - 30 = 160.
	/// </summary>
	public static float CalcAngleDiff(float alpha1, float alpha2) {
		alpha1 = LimitAngleValue(alpha1);
		alpha2 = LimitAngleValue(alpha2);

		if (alpha1 == 0) {
			return alpha2;
		} else if (alpha1 > 0 && alpha1 < 90) {
			if (alpha2 == -180) {
				return 180 - alpha1;
			} else if (alpha2 > -180 && alpha2 < -90) {
				// alpha1 and alpha2 are in 1. and 3. quadrant
				if (alpha1 - alpha2 <= 180) { 
					return alpha2 - alpha1;
				} else {
					return 360 + alpha2 - alpha1;
				}
			} else {
				return alpha2 - alpha1;
			}
		} else if (alpha1 == 90) {
			if (alpha2 >= -180 && alpha2 < -90) {
				return 270 + alpha2;
			} else {
				return alpha2 - alpha1;
			}
		} else if (alpha1 > 90 && alpha1 < 180) {
			if (alpha2 == -180) {
				return 180 - alpha1;
			} else if (alpha2 > -180 && alpha2 < -90) {
				return 360 + alpha2 - alpha1;
			} else if (alpha2 == -90) {
				return 270 - alpha1;
			} else if (alpha2 > -90 && alpha2 < 0) {
				if (alpha1 - alpha2 <= 180) { 
					return alpha2 - alpha1;
				} else {
					return 360 + alpha2 - alpha1;
				}
			} else {
				return alpha2 - alpha1;
			}
		} else if (alpha1 == 180) {
			if (alpha2 >= 0 && alpha2 <= 180) {
				return alpha2 - alpha1;
			} else {
				return 180 + alpha2;
			}
		} else if (alpha1 == -180) {
			if (alpha2 == 180) {
				return 0;
			} else if (alpha2 > 0 && alpha2 < 180) {
				return alpha2 - 180;
			} else {
				return alpha2 - alpha1;
			}
		} else if (alpha1 > -180 && alpha1 < -90) {
			if (alpha2 > 0 && alpha2 < 90) {
				if (alpha2 - alpha1 <= 180) { 
					return alpha2 - alpha1;
				} else {
					return alpha2 - alpha1 - 360;
				}
			} else if (alpha2 >= 90 && alpha2 <= 180) {
				return alpha2 - alpha1 - 360;
			} else {
				return alpha2 - alpha1;
			}
		} else if (alpha1 == -90) {
			if (alpha2 == 180) {
				return -90;
			} else if (alpha2 > 90 && alpha2 < 180) {
				return alpha2 - alpha1 - 360;
			} else {
				return alpha2 - alpha1;
			}
		} else if (alpha1 > -90 && alpha1 < 0) {
			if (alpha2 > 90 && alpha2 < 180) {
				// alpha1 and alpha2 are in 2. and 4. quadrant
				if (alpha2 - alpha1 <= 180) { 
					return alpha2 - alpha1;
				} else {
					return alpha2 - alpha1 - 360;
				}
			} else if (alpha2 == 180) {
				return alpha2 - alpha1 - 360;
			} else {
				return alpha2 - alpha1;
			}
		}
		// should not reach this part
		return 0;
	}

	// check if radiation to player car hits collider with building or terrain tag.
	public static bool IsPlayerVisible(Vector3 origin) {
		// Setting both heights to 2 makes the ray horizontal, ignoring either object's own height.
		Vector3 target = Player.transform.position;
		target.y = 2;
		origin.y = 2;

		Vector3 direction = (target - origin).normalized;
		float distance = Vector3.Distance(origin, target);

		// Only hits tagged Building or Terrain block the view; other hits, or none, leave the
		// player visible.
		RaycastHit[] hits = Physics.RaycastAll(origin, direction, distance);
		if (hits.Length == 0) {
			return true;
		} else {
			for (int i = 0; i < hits.Length; i++) {
				if (hits[i].collider.CompareTag ("Building")
				    || hits[i].collider.CompareTag ("Terrain")) {
					return false;
				}
			}
			return true;
		}
	}

	/// <summary>
	/// Adds or subtracts whole turns until the angle is within -180..180, keeping both ends: 370
	/// becomes 10, -540 becomes -180.
	/// </summary>
	protected static float LimitAngleValue(float alpha) {
		if (alpha >= -180 && alpha <= 180) {
			return alpha;
		} else if (alpha < -180) {
			while (alpha < -180) {
				alpha += 360;
			}
		} else {
			while (alpha > 180) {
				alpha -= 360;
			}
		}
		return alpha;
	}

	public static void ReplaceMaterial(Renderer renderer, int materialIdx, Material newMaterial){
		// The materials getter returns a copy of the array, so the edited array is assigned back
		// to apply the change.
		Material[] tmp = renderer.materials;
		tmp [materialIdx] = newMaterial;
		renderer.materials = tmp;
	}

	protected static PlayerCar player = null;
}
