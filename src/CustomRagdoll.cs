/*
 * Watches one dinosaur's body and head damage handlers each frame. The first drop below full
 * health flashes the HUD, plays the hit cry, sends ScareMe to nearby dinosaurs and binds the
 * shared health bar to this object. When body health reaches zero or the head handler takes any
 * damage, the creature dies: its Animator and NavMeshAgent are destroyed, the HUD is cleared and
 * gravity is switched on through its hierarchy. Kill counts in MissionParameters are then raised
 * before GameController checks the mission goal. The ragdollMode flag gates both death branches,
 * so each death runs once, and every instance binds the same tagged HUD objects.
 */
using System;

using UnityEngine;

using GameEvents.Animation;

public class CustomRagdoll : MonoBehaviour 
{
	

	public bool ragdollMode = false;

	private vp_DamageHandler damageScript;
	private vp_DamageHandler headDamageScript;

	public UIFollowTarget hudText;

	public UISlider healthBar;

	/// <summary>
	/// Set once the first-hit reaction has run; cleared again when another dinosaur holds the HUD
	/// and this one loses more health, so a fresh hit takes the bar back.
	/// </summary>
	bool onlyOnceShot = false;

	/// <summary>
	/// Health at the last frame this object owned the HUD target, used to detect new damage after
	/// the HUD moved to another dinosaur.
	/// </summary>
	float lastKnownHealth;
	
	public Animation agentAnimation;

	public Animator agentAnimator;

	public GameController gameController;

	public AudioSource[] dinoSounds;

	public AgentSpawn agentSpawn;

	/// <summary>
	/// Spawn set index passed to AgentSpawn.CheckDeathPreReq when this dinosaur dies.
	/// </summary>
	public int spawnSet;

	public bool audioWalkSoundOnce = false;

	public bool audioRunSoundOnce = false;

	/// <summary>
	/// Read by UpdateKills to also count the kill in the headshot slot.
	/// </summary>
	private bool headshot = false;

	void Start() 
	{
		headshot = false;
		audioWalkSoundOnce = false;
		audioRunSoundOnce =false;
		// Indexes used later: 0 death cry, 1 hit cry, 2 and 3 looping sounds stopped on death.
		// Index 2 loops from the start when there are three or more; index 3 is stopped when present.
		dinoSounds = this.gameObject.GetComponents<AudioSource>();
		gameController = (GameObject.FindGameObjectWithTag("GameController")).GetComponent<GameController>();
		agentSpawn = gameController.gameObject.GetComponent<AgentSpawn>();

		agentAnimation = gameObject.GetComponent<Animation>();
		agentAnimator = gameObject.GetComponent<Animator>();

		onlyOnceShot = false;

		hudText = (GameObject.FindGameObjectWithTag("HUDText")).GetComponent<UIFollowTarget>();
		healthBar = (GameObject.FindGameObjectWithTag("HUDText")).GetComponent<UISlider>();
		healthBar.alpha = 0;

		// Clears ragdollMode and turns gravity off on every Rigidbody in the hierarchy before any
		// damage checks run.
		SetStatic(transform);
		damageScript = GetComponent<vp_DamageHandler>();

		// Update reads headDamageScript every frame, so the prefab needs a child tagged Head with
		// a damage handler; if there are several, the last one found is kept.
		Transform[] transforms = GetComponentsInChildren<Transform> ();
		foreach (Transform t in transforms) 
		{
			if(t.CompareTag("Head"))
			{
				headDamageScript = t.GetComponent<vp_DamageHandler>();
			}
		}
		if(dinoSounds.Length >= 3)
		{
			dinoSounds[2].Play();
		}

	}
	
	void Update() 
	{	

		// First damage since the reaction was reset: flash the HUD, play the hit cry, and send
		// ScareMe to every collider within 50 units that has one of the listed dinosaur tags.
		if(this.damageScript.CurrentHealth < this.damageScript.MaxHealth && onlyOnceShot == false )
		{
			gameController.startHUDFlash();
			dinoSounds[1].Play();
			Collider[] colliders = Physics.OverlapSphere(gameObject.transform.position, 50); 
			for (int i = 0; i < colliders.Length; i++) {
				if(colliders[i].CompareTag("Parasaur") || colliders[i].CompareTag("Tricer") || colliders[i].CompareTag("Pterosaur") || colliders[i].CompareTag("Spinosaur") || colliders[i].CompareTag("Raptor"))
				{
					colliders[i].SendMessage("ScareMe");
				}
			}
			if(agentAnimator)
			{
				agentAnimator.SetBool("hit", true);
			}
			// Binding the shared HUD to this transform is what the next block checks to keep this
			// health bar updated.
			this.hudText.target = gameObject.transform;
			onlyOnceShot = true;
		}

		if(hudText.target == gameObject.transform && !IsRagdoll())
		{
			this.healthBar.value = this.damageScript.CurrentHealth / this.damageScript.MaxHealth;
			lastKnownHealth = this.damageScript.CurrentHealth;
			this.healthBar.alpha = 1;
			hudText.enabled = true;

		}
		else if(hudText.target != gameObject.transform && this.damageScript.CurrentHealth < lastKnownHealth && !IsRagdoll())
		{
			// Another dinosaur owns the HUD and this one has lost health since it last did, so the
			// first-hit reaction is re-armed to take the HUD back next frame.
			onlyOnceShot = false;
		}

		// Death is health at or below zero: the damage handler lets health go below zero.
		if(this.damageScript.CurrentHealth <= 0 && !IsRagdoll())
		{
			// Makes the head collider solid instead of a trigger so it takes part in the ragdoll's
			// physics.
			headDamageScript.gameObject.GetComponent<CapsuleCollider>().isTrigger = false;
			onlyOnceShot = true;
			gameController.hudInfo.Add("Body Shot",Color.white,2f);
			agentSpawn.CheckDeathPreReq(spawnSet);
			if(GetComponent<Animator>())
			{
				UnityEngine.Object.Destroy(GetComponent<Animator>());
			}
			dinoSounds[0].Play();
			UnityEngine.Object.Destroy(GetComponent<NavMeshAgent>());
			hudText.target = null;
			hudText.enabled = false;
			healthBar.alpha = 0;
			// SetRagdoll sets ragdollMode, which blocks both death branches from this point on,
			// including the headshot branch later in this same frame.
			SetRagdoll (gameObject.transform);
			dinoSounds[2].Stop();
			if(dinoSounds.Length > 3)
			{
				dinoSounds[3].Stop();
			}
			UpdateKills();
			gameController.CheckKilled();
		}

		// Any damage to the head handler is fatal: 100 damage is applied to the body and health is
		// then forced to 0; the body branch does not repeat on later frames because ragdollMode is
		// already set.
		if(headDamageScript.CurrentHealth < headDamageScript.MaxHealth && !IsRagdoll())
		{	headDamageScript.gameObject.GetComponent<CapsuleCollider>().isTrigger = false;
			UnityEngine.Debug.Log("Head shot!");
			headshot = true;
			damageScript.Damage(100f);
			agentSpawn.CheckDeathPreReq(spawnSet);
			onlyOnceShot = true;
			gameController.hudInfo.Add("Headshot!", Color.red, 2f);
			if(GetComponent<Animator>())
			{
				UnityEngine.Object.Destroy(GetComponent<Animator>());
			}
			dinoSounds[0].Play();
			damageScript.CurrentHealth = 0;
			UnityEngine.Object.Destroy(GetComponent<NavMeshAgent>());
			hudText.target = null;
			hudText.enabled = false;
			healthBar.alpha = 0;
			SetRagdoll (gameObject.transform);
			dinoSounds[2].Stop();
			if(dinoSounds.Length > 3)
			{
				dinoSounds[3].Stop();
			}
			UpdateKills();
			gameController.CheckKilled();
		}
	}
	
	public bool IsRagdoll()
	{
		return ragdollMode;
	}
	
	/// <summary>
	/// Walks up until it reaches the root or a transform that carries a CustomRagdoll, and returns
	/// that transform.
	/// </summary>
	public Transform GetParent(Transform transform)
	{
		if (transform.parent != null && transform.parent.gameObject != null &&
		    transform.gameObject.GetComponent<CustomRagdoll> () == null)
			return GetParent (transform.parent);
		
		return transform;
	}
	
	/// <summary>
	/// True when this component's transform is the given transform or one of its ancestors;
	/// otherwise it walks to the root and returns false.
	/// </summary>
	public bool IsParent(Transform transform)
	{
		if (transform.parent != null && transform != this.transform)
			return IsParent (transform.parent);
		
		return transform == this.transform;
	}

	/// <summary>
	/// Recurses depth first through every descendant and turns gravity on for each Rigidbody;
	/// ragdollMode belongs to this component only and is simply set again at each visited
	/// transform.
	/// </summary>
	public void SetRagdoll(Transform transform)
	{
		ragdollMode = true;
		for (int i = 0; i < transform.childCount; i++) 
		{
			SetRagdoll(transform.GetChild (i));
		}
		
		var rb = transform.gameObject.GetComponent<Rigidbody>();
		if (rb != null) 
		{
			rb.useGravity = true;
		}
		
	}
	
	/// <summary>
	/// Mirror of SetRagdoll: clears the flag and turns gravity off throughout the hierarchy.
	/// </summary>
	public void SetStatic(Transform transform)
	{
		ragdollMode = false;
		for (int i = 0; i < transform.childCount; i++) 
		{
			SetStatic(transform.GetChild (i));
		}
		
		var rb = transform.gameObject.GetComponent<Rigidbody>();
		if (rb != null) 
		{
			rb.useGravity = false;
		}
	}
	
	/// <summary>
	/// Slots 0 to 4 count kills per species tag and slot 7 counts headshots, so a headshot raises
	/// both its species slot and slot 7. The slot order matches the names in
	/// GameController.UpdateProgressText.
	/// </summary>
	private void UpdateKills()
	{
		if(gameObject.CompareTag("Tricer"))
		{
			MissionParameters.dinosKilled[0] = MissionParameters.dinosKilled[0] + 1;
		}
		if(gameObject.CompareTag("Parasaur"))
		{
			MissionParameters.dinosKilled[1] = MissionParameters.dinosKilled[1] + 1;
		}
		if(gameObject.CompareTag("Spinosaur"))
		{
			MissionParameters.dinosKilled[2] = MissionParameters.dinosKilled[2] + 1;
		}
		if(gameObject.CompareTag("Pterosaur"))
		{
			MissionParameters.dinosKilled[3] = MissionParameters.dinosKilled[3] + 1;
		}
		if(gameObject.CompareTag("Raptor"))
		{
			MissionParameters.dinosKilled[4] = MissionParameters.dinosKilled[4] + 1;
		}
		if(headshot)
		{
			MissionParameters.dinosKilled[7] = MissionParameters.dinosKilled[7] + 1;
		}
	}
}
