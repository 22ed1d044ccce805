using System.Collections.Generic;
using UnityEngine;

namespace WelroNo.Modules.ColorSwitch
{
    /// <summary>
    /// A small object pool. spawn hands out a copy of the prefab that was made earlier and has
    /// been switched off since, or makes a new copy when none is free.
    /// </summary>
    public static class CS_TrashMan
    {
        static readonly Dictionary<GameObject, List<GameObject>> pools = new Dictionary<GameObject, List<GameObject>>();

        public static GameObject spawn(GameObject prefab)
        {
            List<GameObject> pool;
            if (!pools.TryGetValue(prefab, out pool))
            {
                pool = new List<GameObject>();
                pools[prefab] = pool;
            }
            // Copies destroyed with their scene or section leave the pool.
            pool.RemoveAll(item => item == null);
            foreach (GameObject item in pool)
            {
                if (!item.activeSelf)
                {
                    item.SetActive(true);
                    return item;
                }
            }
            GameObject newItem = Object.Instantiate(prefab);
            pool.Add(newItem);
            return newItem;
        }
    }
}
