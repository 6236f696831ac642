// Stand-in of the Standard Assets AutoCam camera rig: follows its target from behind and above, by a plain lerp, and looks at it.
using UnityEngine;

namespace UnityStandardAssets.Cameras
{
	public class AutoCam : MonoBehaviour
	{
		public static AutoCam Instance;
		public Transform target;
		/// <summary>Where the camera wants to be, in the target's frame (y up, z its facing).</summary>
		public Vector3 offset = new Vector3(0f, 3f, -6f);
		/// <summary>Share of the remaining way covered per second.</summary>
		public float moveSpeed = 3f;

		void Awake() { Instance = this; }

		public void SetTarget(Transform newTarget) { target = newTarget; }

		void LateUpdate()
		{
			if (target == null) return;
			Vector3 want = target.position + target.rotation * offset;
			transform.position = Vector3.Lerp(transform.position, want, Mathf.Clamp01(moveSpeed * Time.deltaTime));
			Vector3 look = target.position - transform.position;
			if (look.sqrMagnitude > 0f) transform.eulerAngles = iTween.LookAngles(look);
		}
	}
}
