/*
 * Keeps the camera distance units behind the target and height units above it. Each LateUpdate
 * eases its yaw and height toward the target's, then turns the camera to look at the target.
 */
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
		
		private void LateUpdate()
		{
			if (!target)
			{
				return;
			}
			float wantedRotationAngle = target.eulerAngles.y;
			float wantedHeight = target.position.y + height;
			float currentRotationAngle = transform.eulerAngles.y;
			float currentHeight = transform.position.y;
			// The damping times deltaTime is the fraction covered per frame: rotationDamping 3 at
			// 60 fps moves 5% of the remaining angle.
			currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
			currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping * Time.deltaTime);
			Quaternion currentRotation = Quaternion.Euler(0f, currentRotationAngle, 0f);
			transform.position = target.position;
			// The offset uses only the damped yaw, so the target's pitch and roll never move the
			// camera.
			transform.position -= currentRotation * Vector3.forward * distance;
			transform.position = new Vector3(transform.position.x, currentHeight, transform.position.z);
			transform.LookAt(target);
		}
	}
}
