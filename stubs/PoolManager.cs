// Stand-in for PoolManager (outside code): a plain stand-in with only the members the game's
// scripts call, plus the pool's set-up fields the host fills, with working behaviour: instances are
// really reused, and get "OnSpawned" / "OnDespawned" as with the real pools.
using System.Collections.Generic;
using UnityEngine;

public static class PoolManager
{
	public static readonly SpawnPoolsDict Pools = new SpawnPoolsDict();
}

/// <summary>The pools by name; an absent name reads as null.</summary>
public class SpawnPoolsDict
{
	readonly Dictionary<string, SpawnPool> mPools = new Dictionary<string, SpawnPool>();

	public SpawnPool this[string poolName]
	{
		get
		{
			SpawnPool pool;
			return poolName != null && mPools.TryGetValue(poolName, out pool) && pool != null ? pool : null;
		}
	}

	internal void Add(string poolName, SpawnPool pool)
	{
		mPools[poolName] = pool;
	}

	/// <summary>Removes the entry only if it is still this pool's.</summary>
	internal void Remove(string poolName, SpawnPool pool)
	{
		SpawnPool found;
		if (poolName != null && mPools.TryGetValue(poolName, out found) && ReferenceEquals(found, pool))
			mPools.Remove(poolName);
	}
}

public class SpawnPool : MonoBehaviour
{
	public string poolName;
	/// <summary>The prefabs this pool spawns, as set in the inspector; filled by the host.</summary>
	public List<Transform> prefabList = new List<Transform>();
	/// <summary>prefabList by prefab name, filled when the pool registers.</summary>
	[System.NonSerialized] public readonly Dictionary<string, Transform> prefabs = new Dictionary<string, Transform>();

	// The pool's own state: a copy of the pool starts empty.
	[System.NonSerialized] readonly HashSet<Transform> mSpawned = new HashSet<Transform>();
	[System.NonSerialized] readonly Dictionary<Transform, Transform> mPrefabOf = new Dictionary<Transform, Transform>();
	[System.NonSerialized] readonly Dictionary<Transform, List<Transform>> mIdle = new Dictionary<Transform, List<Transform>>();

	void Awake()
	{
		if (string.IsNullOrEmpty(poolName))
			poolName = name;
		PoolManager.Pools.Add(poolName, this);
		foreach (Transform prefab in prefabList)
			if (prefab != null)
				prefabs[prefab.name] = prefab;
	}

	void OnDestroy()
	{
		PoolManager.Pools.Remove(poolName, this);
	}

	/// <summary>Reuses a despawned instance of prefab, or makes a new one under the pool.</summary>
	public Transform Spawn(Transform prefab)
	{
		Transform inst = null;
		List<Transform> idle;
		if (mIdle.TryGetValue(prefab, out idle))
		{
			while (inst == null && idle.Count > 0)
			{
				inst = idle[idle.Count - 1];
				idle.RemoveAt(idle.Count - 1);
			}
		}
		if (inst == null)
		{
			inst = (Transform)Object.Instantiate(prefab);
			inst.parent = transform;
			mPrefabOf[inst] = prefab;
		}
		mSpawned.Add(inst);
		inst.gameObject.SetActive(true);
		inst.gameObject.SendMessage("OnSpawned", this, SendMessageOptions.DontRequireReceiver);
		return inst;
	}

	/// <summary>Deactivates an instance this pool spawned and keeps it for reuse.</summary>
	public void Despawn(Transform instance)
	{
		if (!IsSpawned(instance))
		{
			Debug.Log("SpawnPool " + poolName + ": " + (instance != null ? instance.name : "null") + " is not spawned by this pool; not despawned.");
			return;
		}
		mSpawned.Remove(instance);
		instance.gameObject.SendMessage("OnDespawned", this, SendMessageOptions.DontRequireReceiver);
		instance.gameObject.SetActive(false);
		Transform prefab = mPrefabOf[instance];
		List<Transform> idle;
		if (!mIdle.TryGetValue(prefab, out idle))
			mIdle[prefab] = idle = new List<Transform>();
		idle.Add(instance);
	}

	public bool IsSpawned(Transform instance)
	{
		return instance != null && mSpawned.Contains(instance);
	}
}
