using UFPS;
using UnityEngine;

namespace UFPS
{
	
	/// <summary>
	/// Crosshair that keeps the base class behaviour but swaps in its own texture handling.
	/// </summary>
	public class UICrossHairOverride : vp_UICrosshair
	{
		#region Unity and vp Methods
		
		protected override void Awake()
		{
			base.Awake();
		}
		#endregion
		#region Property Value Handlers
		
		
		/// <summary>
		/// This value contains the texture for the interactive crosshair.
		/// When this value is set to "none", we turn the crosshair off.
		/// </summary>
		virtual protected Texture OnValue_Crosshair
		{
			get
			{
				return m_Renderer.material.mainTexture;
			}
			
			set
			{
				// special override for Tracking property: always show the specified
				// 'EnemyCrosshair' -- no matter what else takes place
				if (m_Tracking && (EnemyCrosshair != null))
				{
					// While tracking, the enemy texture always wins over whatever value was passed
					// in.
					m_Renderer.material.mainTexture = EnemyCrosshair;
				}
				// if we can't see anything interesting, hide the crosshair
				else if (value.name == string.Empty)
				{
					m_ShowCrosshair = false;
				}
				else // we are looking at something interesting..
				{
					// Shows the crosshair only when not zoomed; while zoomed the earlier
					// visibility stays as it was.
					if (!Manager.Player.Zoom.Active)
						m_ShowCrosshair = true;
					m_Renderer.material.mainTexture = value;
				}
				
				// exit here
				// when 'Tracking' is in effect, scaling is dependent on the tracked
				// object's distance from the player
				if (m_Tracking)
					return;
				
				// set scale to large when we see an interactible object and
				// nothing else is blocking the cursor -- then restore scale
				Vector3 maxScale = (value.name == m_CachedTextureName) ?
					m_CachedScale : m_CachedScale * InteractIconSize;
				
				// if the current interactive object is a 'vp_Grab', scale the cursor when
				// we see nothing, which in this case means 'press here to drop this object'
				maxScale = ((Manager.Player.Interactable.Get() != null) &&
				               (Manager.Player.Interactable.Get().GetType() == typeof(vp_Grab)) &&
				               (value.name == string.Empty)) ?
					m_CachedScale * (InteractIconSize * 3) : maxScale;
				
				// A duration of 0 applies the scale instantly rather than animating it.
				vp_UITween.ScaleTo(m_GameObject, vp_UITween.Hash(
					"scale", maxScale, "duration", 0, "handle", m_ScaleCrosshairHandle));
			}
		}
		#endregion
	}
}
