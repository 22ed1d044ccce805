using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Platforms and diamonds made from the PathGod_ManagerVars prefabs. A Get returns a hidden
/// object of that kind if there is one, else a new hidden one; the caller places and shows it.
/// </summary>
public class PathGod_ObjectPool : MonoSingleton<PathGod_ObjectPool>
{
    private List<GameObject> normalPlatformList = new List<GameObject>();
    private List<GameObject> commonPlatformList = new List<GameObject>();
    private List<GameObject> grassPlatformList = new List<GameObject>();
    private List<GameObject> winterPlatformList = new List<GameObject>();
    private List<GameObject> spikePlatformLeftList = new List<GameObject>();
    private List<GameObject> spikePlatformRightList = new List<GameObject>();
    private List<GameObject> diamondList = new List<GameObject>();

    private PathGod_ManagerVars vars
    {
        get { return MonoSingleton<PathGod_ManagerVars>.Instance; }
    }

    public GameObject GetNormalPlatform()
    {
        return GetObject(normalPlatformList, vars.normalPlatformPre);
    }

    /// <summary>
    /// The group kinds pick one of their prefabs at random when a new object is needed.
    /// </summary>
    public GameObject GetCommonPlatform()
    {
        return GetObject(commonPlatformList, vars.commonPlatformGrop);
    }

    public GameObject GetGrassPlatform()
    {
        return GetObject(grassPlatformList, vars.grassPlatformGrop);
    }

    public GameObject GetWinterPlatform()
    {
        return GetObject(winterPlatformList, vars.winterPlatformGrop);
    }

    public GameObject GetLeftSpikePlatform()
    {
        return GetObject(spikePlatformLeftList, vars.SpikePlatFormLeft);
    }

    public GameObject GetRightSpikePlatform()
    {
        return GetObject(spikePlatformRightList, vars.SpikePlatFormRight);
    }

    public GameObject GetDiamondPre()
    {
        return GetObject(diamondList, vars.DiamondPre);
    }

    private GameObject GetObject(List<GameObject> list, List<GameObject> group)
    {
        GameObject go = GetHidden(list);
        return go != null ? go : Create(list, group[Random.Range(0, group.Count)]);
    }

    private GameObject GetObject(List<GameObject> list, GameObject prefab)
    {
        GameObject go = GetHidden(list);
        return go != null ? go : Create(list, prefab);
    }

    private GameObject GetHidden(List<GameObject> list)
    {
        for (int i = 0; i < list.Count; i++)
        {
            if (!list[i].activeSelf)
            {
                return list[i];
            }
        }
        return null;
    }

    private GameObject Create(List<GameObject> list, GameObject prefab)
    {
        GameObject go = Instantiate(prefab, transform);
        go.SetActive(false);
        list.Add(go);
        return go;
    }
}
