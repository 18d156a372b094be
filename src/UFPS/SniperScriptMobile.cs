using UnityEngine;
using UFPS;

namespace UFPS
{
	/// <summary>
	/// Switches between the default and sniper crosshair and narrows the camera field of view while
	/// zoom is active.
	/// </summary>
	public class SniperScriptMobile : MonoBehaviour 
	{
		#region Variables
		[Tooltip("Assign the Default Cross Hair UI object here.")]
		public GameObject DefaultCrosshairUI;
		
		[Tooltip("Assign the Sniper Cross Hair UI object here.")]
		public GameObject SniperCrosshairUI;

		protected vp_FPPlayerEventHandler m_Player = null;	
		/// <summary>
		/// FPS camera script that acts as my head in game.
		/// </summary>
		protected vp_FPCamera m_camera = null;		
	
        /// <summary>
        /// Default Shake speed for the FPS Camera.
        /// </summary>
        private float DefaultShakeSpeed =0f;
		
		/// <summary>
        /// Default Camera FOV
        /// </summary>
        private float DefaultFOV =0f;
		
		/// <summary>
		/// Field of view setting to change the zoom level while scoped!
		/// </summary>
		public float FieldOfViewSetting = 9f;
		#endregion
		#region Public Methods
		/// <summary>
		/// This function is called when the script instance is being loaded.
		/// </summary>
		protected virtual void Awake()
		{
			m_Player = FindObjectOfType(typeof(vp_FPPlayerEventHandler)) as vp_FPPlayerEventHandler;
			m_camera = FindObjectOfType(typeof(vp_FPCamera)) as vp_FPCamera;			
			
			// Captured once at load, so zooming out always restores these starting values.
			DefaultFOV = m_camera.RenderingFieldOfView;
			DefaultShakeSpeed = m_camera.ShakeSpeed;
			
		}
		#endregion
		#region Overriden Interface Methods
		/// <summary>
		/// Runs in OnGUI, which can be called several times a frame, so it only sets state and is
		/// safe to repeat.
		/// </summary>
		void OnGUI()
		{
			if(DefaultCrosshairUI != null && SniperCrosshairUI != null)
			{
				if(m_Player.Zoom.Active)
				{
					SniperCrosshairUI.SetActiveRecursively(true);
					DefaultCrosshairUI.SetActive(false);
					// Shake is turned off while scoped so the narrow view stays steady.
					m_camera.ShakeSpeed = 0;
					m_camera.RenderingFieldOfView = FieldOfViewSetting;
				}
				else 
				{
					SniperCrosshairUI.SetActiveRecursively(false);
					DefaultCrosshairUI.SetActive(true);
					m_camera.RenderingFieldOfView = DefaultFOV;
					m_camera.ShakeSpeed = DefaultShakeSpeed;				
				}
			}
			else
			{
				Debug.Log("You must populate the DefaultCrosshairUI and SniperCrosshairUI in the Inspector!",gameObject);
			}
		}
		#endregion
	}
}
