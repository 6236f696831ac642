using UnityEngine;

/// <summary>
/// The tile dog's controls: a tap jumps to the next tile, touch and hold jumps further.
/// </summary>
public class WaterTileDogCharacterControl : MonoBehaviour
{
	/// <summary>
	/// The dog's heading, which the camera follows.
	/// </summary>
	public Quaternion TargetRotation;
}
