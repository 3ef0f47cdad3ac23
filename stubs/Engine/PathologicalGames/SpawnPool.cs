// Stand-in for PathologicalGames' PoolManager: a SpawnPool is a behaviour whose GameObject holds
// its prefabs as children (named by prefab, kept inactive); Spawn reuses a despawned instance or
// clones the prefab, Despawn deactivates and keeps it. OnSpawned/OnDespawned are sent to the
// instance's behaviours as the package does.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace PathologicalGames
{
    public static class PoolManager
    {
        /// <summary>Pools by name; a pool registers itself on Awake.</summary>
        public static readonly Dictionary<string, SpawnPool> Pools = new Dictionary<string, SpawnPool>();
    }

    public class SpawnPool : MonoBehaviour
    {
        /// <summary>Defaults to the GameObject's name without a trailing "Pool".</summary>
        public string poolName = "";

        private readonly Dictionary<string, Transform> m_Prefabs = new Dictionary<string, Transform>();
        private readonly Dictionary<string, Stack<Transform>> m_Despawned = new Dictionary<string, Stack<Transform>>();
        private readonly Dictionary<Transform, string> m_PrefabOf = new Dictionary<Transform, string>();
        private readonly HashSet<Transform> m_Spawned = new HashSet<Transform>();

        private void Awake()
        {
            if (string.IsNullOrEmpty(poolName))
            {
                poolName = name.EndsWith("Pool") ? name.Substring(0, name.Length - 4) : name;
            }
            PoolManager.Pools[poolName] = this;
        }

        private void OnDestroy()
        {
            if (PoolManager.Pools.TryGetValue(poolName, out var pool) && pool == this)
            {
                PoolManager.Pools.Remove(poolName);
            }
        }

        /// <summary>
        /// Only the prefab name is taken here, and the prefab must be a child of the pool's
        /// GameObject; in PoolManager, Spawn also takes a prefab Transform and reads prefabs from
        /// the pools set up in the inspector.
        /// </summary>
        public Transform Spawn(string prefabName, Transform parent) => Spawn(prefabName, null, parent);

        public Transform Spawn(string prefabName, Vector3 pos, Quaternion rot) => Spawn(prefabName, pos, rot, null);

        public Transform Spawn(string prefabName, Vector3 pos, Quaternion rot, Transform parent)
        {
            return Spawn(prefabName, (pos, rot), parent);
        }

        private Transform Spawn(string prefabName, (Vector3 pos, Quaternion rot)? place, Transform parent)
        {
            Transform instance = null;
            if (m_Despawned.TryGetValue(prefabName, out var stack))
            {
                while (instance == null && stack.Count > 0)
                {
                    instance = stack.Pop();
                }
            }
            if (instance == null)
            {
                Transform prefab = FindPrefab(prefabName);
                if (prefab == null)
                {
                    Debug.LogError($"SpawnPool {poolName}: no prefab named {prefabName}");
                    return null;
                }
                instance = Instantiate(prefab.gameObject).transform;
                instance.name = prefabName + (m_PrefabOf.Count + 1).ToString("000");
                m_PrefabOf[instance] = prefabName;
            }
            instance.SetParent(parent != null ? parent : transform, false);
            if (place != null)
            {
                instance.position = place.Value.pos;
                instance.rotation = place.Value.rot;
            }
            m_Spawned.Add(instance);
            instance.gameObject.SetActive(true);
            Broadcast(instance, "OnSpawned");
            return instance;
        }

        public bool IsSpawned(Transform instance) => instance != null && m_Spawned.Contains(instance);

        public void Despawn(Transform instance, Transform parent)
        {
            if (!IsSpawned(instance))
            {
                Debug.LogWarning($"SpawnPool {poolName}: {instance} was not spawned by this pool");
                return;
            }
            m_Spawned.Remove(instance);
            Broadcast(instance, "OnDespawned");
            instance.gameObject.SetActive(false);
            instance.SetParent(parent != null ? parent : transform, false);
            string prefabName = m_PrefabOf[instance];
            if (!m_Despawned.TryGetValue(prefabName, out var stack))
            {
                m_Despawned[prefabName] = stack = new Stack<Transform>();
            }
            stack.Push(instance);
        }

        public void DespawnAll()
        {
            foreach (var instance in new List<Transform>(m_Spawned))
            {
                Despawn(instance, instance.parent);
            }
        }

        private Transform FindPrefab(string prefabName)
        {
            if (!m_Prefabs.TryGetValue(prefabName, out var prefab) || prefab == null)
            {
                prefab = FindChild(transform, prefabName);
                if (prefab != null)
                {
                    prefab.gameObject.SetActive(false);
                    m_Prefabs[prefabName] = prefab;
                }
            }
            return prefab;
        }

        private Transform FindChild(Transform root, string childName)
        {
            for (int i = 0; i < root.childCount; i++)
            {
                Transform child = root.GetChild(i);
                if (m_PrefabOf.ContainsKey(child))
                {
                    continue;
                }
                if (child.name == childName)
                {
                    return child;
                }
                Transform found = FindChild(child, childName);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        /// <summary>
        /// Only parameterless OnSpawned or OnDespawned methods are found here, so an overload that
        /// takes the pool as its argument is never called; PoolManager sends these messages with
        /// the SpawnPool as the argument. Behaviours on inactive children are reached as well.
        /// </summary>
        private static void Broadcast(Transform instance, string message)
        {
            foreach (var behaviour in instance.GetComponentsInChildren<MonoBehaviour>(true))
            {
                MethodInfo method = behaviour.GetType().GetMethod(message,
                    BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, System.Type.EmptyTypes, null);
                try
                {
                    method?.Invoke(behaviour, null);
                }
                catch (TargetInvocationException e)
                {
                    Debug.LogException(e.InnerException ?? e);
                }
            }
        }
    }
}
