// Stand-in for Path-o-logical's PoolManager (PathologicalGames): a small working replacement,
// written from what src/ calls. A pool keeps the instances it has made, reuses a despawned one of
// the same prefab, and forgets those that a scene change destroyed.
using System.Collections.Generic;
using UnityEngine;

namespace PathologicalGames {
	public static class PoolManager {
		public static readonly SpawnPools Pools = new SpawnPools();
	}

	public sealed class SpawnPools {
		readonly Dictionary<string, SpawnPool> pools = new Dictionary<string, SpawnPool>();

		public SpawnPool this[string name] {
			get {
				SpawnPool pool;
				if (!pools.TryGetValue(name, out pool)) pools[name] = pool = new SpawnPool();
				return pool;
			}
		}
	}

	public sealed class SpawnPool {
		readonly Dictionary<Transform, Transform> prefabOf = new Dictionary<Transform, Transform>();
		readonly List<Transform> spawned = new List<Transform>();

		/// <summary>
		/// Places and activates a despawned instance of the prefab, or a new one, and sends it
		/// OnSpawned.
		/// </summary>
		public Transform Spawn (Transform prefab, Vector3 position, Quaternion rotation) {
			Forget();
			Transform instance = null;
			foreach (KeyValuePair<Transform, Transform> pair in prefabOf) {
				if (pair.Value == prefab && !spawned.Contains(pair.Key)) {
					instance = pair.Key;
					break;
				}
			}
			if (instance == null) {
				instance = (Transform)Object.Instantiate(prefab, position, rotation);
				prefabOf[instance] = prefab;
			}
			instance.position = position;
			instance.rotation = rotation;
			spawned.Add(instance);
			instance.gameObject.SetActive(true);
			instance.gameObject.SendMessage("OnSpawned", SendMessageOptions.DontRequireReceiver);
			return instance;
		}

		/// <summary>
		/// Deactivates the instance, which ends its coroutines, and keeps it for reuse.
		/// </summary>
		public void Despawn (Transform instance) {
			spawned.Remove(instance);
			instance.gameObject.SetActive(false);
		}

		public void DespawnAll () {
			foreach (Transform instance in spawned.ToArray()) Despawn(instance);
		}

		void Forget () {
			foreach (Transform instance in new List<Transform>(prefabOf.Keys)) {
				if (!instance) {
					prefabOf.Remove(instance);
					spawned.Remove(instance);
				}
			}
		}
	}
}
