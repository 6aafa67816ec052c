/*
 * Tags raycast colliders with a beam ID that ScreenEngine reads.
 */
using UnityEngine;

public class TouchBeamZone : MonoBehaviour {
	public int IDofBeam;
}
