// Stand-in for Unity's built-in components (colliders, Rigidbody, Animation, Animator, AudioSource,
// NavMeshAgent, Camera, Renderer) and assets (Material, Texture). Nothing is simulated or drawn:
// each keeps the state that the game's scripts set and read.
namespace UnityEngine
{
	public class Collider : Behaviour
	{
		public bool isTrigger;
	}

	public class CapsuleCollider : Collider
	{
	}

	public class Rigidbody : Component
	{
		public bool useGravity = true;
		public Vector3 velocity;
	}

	public class Animation : Behaviour
	{
	}

	public class Animator : Behaviour
	{
		System.Collections.Generic.Dictionary<string, bool> bools = new System.Collections.Generic.Dictionary<string, bool>();

		public void SetBool(string name, bool value) { bools[name] = value; }
	}

	public class AudioSource : Behaviour
	{
		public bool isPlaying;

		public void Play() { isPlaying = true; }

		public void Stop() { isPlaying = false; }
	}

	public class NavMeshAgent : Behaviour
	{
	}

	public class Camera : Behaviour
	{
	}

	public class Renderer : Component
	{
		public Material material = new Material();
	}

	public class Material : Object
	{
		public Texture mainTexture;
	}

	public class Texture : Object
	{
	}
}
