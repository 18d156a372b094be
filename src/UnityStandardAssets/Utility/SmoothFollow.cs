using UnityEngine;

namespace UnityStandardAssets.Utility
{
	public class SmoothFollow : MonoBehaviour
	{
		[SerializeField]
		public Transform target;
		[SerializeField]
		public float rotationDamping;
		[SerializeField]
		public float heightDamping;
		[SerializeField]
		public float distance = 10f;
		[SerializeField]
		public float height = 5f;
		
		private void Start()
		{
		}
		
		/// <summary>
		/// Runs in LateUpdate so the target has moved this frame before the camera follows.
		/// </summary>
		private void LateUpdate()
		{
			if (!target)
			{
				return;
			}
			float y = target.eulerAngles.y;
			float num = target.position.y + height;
			float y2 = base.transform.eulerAngles.y;
			float num2 = base.transform.position.y;
			// Heading and height ease towards the target at a rate scaled by deltaTime; with
			// damping 2 at 50 fps each frame closes 4% of the gap.
			y2 = Mathf.LerpAngle(y2, y, rotationDamping * Time.deltaTime);
			num2 = Mathf.Lerp(num2, num, heightDamping * Time.deltaTime);
			Quaternion quaternion = Quaternion.Euler(0f, y2, 0f);
			base.transform.position = target.position;
			// Puts the camera distance units behind the target along the damped heading, keeping
			// only the smoothed height.
			base.transform.position -= quaternion * Vector3.forward * distance;
			base.transform.position = new Vector3(base.transform.position.x, num2, base.transform.position.z);
			base.transform.LookAt(target);
		}
	}
}
