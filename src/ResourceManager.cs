/*
 * Provides a singleton front for assets. It wraps a ResourceLoader and adds caching and object
 * tracking. Single and folder Resources loads are cached per path in separate dictionaries, and
 * AssetBundles stay cached per file path until UnloadAssetBundle. Each object made by
 * instantiateObj is tracked so that clearInstantiateList can destroy it unless it was registered
 * through setDontDestroyObj. The typed helpers for text, audio, sprites and prefabs all route
 * through loadResource and share its cache.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class ResourceManager : Singleton<ResourceManager>
{
    /// assetBundle文件的集合
    private Dictionary<string, AssetBundle> _ABDic;
    /// 加载方式 这里是决定了资源管理的根源
    private ResourceLoader _resourceLoader;
    /// 读取某个资源加载的缓存集合
    private Dictionary<string, UnityEngine.Object> _resourceDict;
    /// 读取某个路径下的全部资源加载的缓存集合
    private Dictionary<string, UnityEngine.Object[]> _resourcesDict;
    /// 实例化对象
    private List<GameObject> _instantiateList;
    /// 过场景不销毁的对象
    private List<GameObject> _dontDestroyList;

    public ResourceManager()
    {
        _ABDic = new Dictionary<string, AssetBundle>();
        _resourceLoader = new ResourceLoader();
        _resourceDict = new Dictionary<string, UnityEngine.Object>();
        _resourcesDict = new Dictionary<string, UnityEngine.Object[]>();
        _instantiateList = new List<GameObject>();
        _dontDestroyList = new List<GameObject>();
    }

    //设置对象跨场景不销毁
    public void setDontDestroyObj(GameObject obj)
    {
        // The Contains check keeps each object listed only once, while DontDestroyOnLoad is still
        // applied on every call.
        if (!_dontDestroyList.Contains(obj))
            _dontDestroyList.Add(obj);
        //对象跨场景不销毁
        UnityEngine.Object.DontDestroyOnLoad(obj);

    }

    //判断对象是否为跨场景不销毁的对象
    public bool isObjectIsDontDestroy(int id)
    {
        // This is a linear scan by instance id, run once for each tracked instance during
        // clearInstantiateList.
        foreach (var item in _dontDestroyList)
        {
            if (item.GetInstanceID() == id)
            {
                return true;
            }
        }
        return false;
    }


    /********************************Resource englishConfig************************************/
    /// <summary>
    /// 读取在Resource文件夹下的配置文件（txt）
    /// </summary> 
    public string loadConfigStringResource(string path)
    {
        TextAsset jsonConfig = loadResource<TextAsset>(path);
        // A missing asset gives an empty string. The null has already been cached by loadResource,
        // so later calls also give empty text until clearResourcesCache.
        if (jsonConfig == null)
        {
            return string.Empty;
        }
        return jsonConfig.text;
    }

    /// <summary>
    /// 读取在Resource文件夹下音频（AudioClip）
    /// </summary> 
    public AudioClip loadAudioClip(string path)
    {
        return loadResource<AudioClip>(path);
    }
    /// <summary>
    /// 读取在Resource文件夹下
    /// </summary> 
    public Sprite[] loadSprites(string path)
    {
        return loadResources<Sprite>(path);
    }
    /// <summary>
    /// 读取在Resource文件夹下图片（Sprite）
    /// </summary> 
    public Sprite loadSprite(string path)
    {
        return loadResource<Sprite>(path);
    }

    /// <summary>
    /// 读取在Resource文件夹下预制物（Prefab）
    /// </summary> 
    public GameObject getPrefabByName(string pathName)
    {
        return loadResource<GameObject>(pathName);
    }

    public GameObject instantiateObj(string pathName)
    {
        return instantiateObj(getPrefabByName(pathName));
    }

    /// <summary>
    /// 生成预制物实例
    /// </summary>
    public GameObject instantiateObj(UnityEngine.Object sourceObj)
    {
        return instantiateObj(sourceObj, Vector3.zero, Quaternion.identity);
    }

    public GameObject instantiateObj(UnityEngine.Object sourceObj, Vector3 pos, Quaternion rotate)
    {
        //生成物体
        GameObject d = UnityEngine.Object.Instantiate(sourceObj, pos, rotate) as GameObject;
        // Each instance is tracked so that clearInstantiateList can destroy it later.
        _instantiateList.Add(d);
        return d;
    }

    /********************************Load 加载资源*****************************************/

    /// <summary>
    /// 加载场景
    /// 同步加载场景
    /// </summary>
    public void LoadScene(string sceneName, bool isAdditive = false)
    {
        _resourceLoader.LoadScene(sceneName, isAdditive);
    }

    /// <summary>
    /// 加载场景 异步加载场景
    /// </summary>
    public AsyncOperation LoadSceneAsync(string sceneName, bool isAdditive = false)
    {
        return _resourceLoader.LoadSceneAsync(sceneName, isAdditive);
    }

    /// <summary>
    /// 加载本地场景 异步加载场景
    /// </summary>
    public AsyncOperation LoadLocalSceneAsync(bool isAdditive = false)
    {
        return _resourceLoader.LoadLocalSceneAsync(isAdditive);
    }

    /// <summary>
    /// 延迟加载场景
    /// </summary>
    /// <param name="sceneName"></param>
    /// <param name="time"></param>
    /// <returns></returns>
    public IEnumerator WaitLoadScene(string sceneName, float time = 0, bool isAdditive = false)
    {
        yield return new WaitForSeconds(time);
        AsyncOperation async = _resourceLoader.LoadSceneAsync(sceneName, isAdditive);
        // The loop sets activation back to true on its first pass, so the scene activates as soon
        // as loading allows. The coroutine ends once isDone is true.
        async.allowSceneActivation = false; /// 设置加载到需要等待跳转的情况 等待跳转
        while (!async.isDone)
        {
            async.allowSceneActivation = true;
            yield return null;
        }
    }

    /// <summary>
    /// 读取单一资源
    /// </summary>
    public T loadResource<T>(string path) where T : UnityEngine.Object
    {
        T resourceT;
        // The key is the path alone, so a later call for the same path with another T gets the
        // cached object through an as cast, which gives null when the types differ.
        if (_resourceDict.ContainsKey(path))
        {
            UnityEngine.Object o = null;
            _resourceDict.TryGetValue(path, out o);
            return o as T;
        }
        resourceT = _resourceLoader.loadResource<T>(path);
        // Null results are cached too, so a missing path keeps returning null until
        // clearResourcesCache.
        _resourceDict.Add(path, resourceT);
        return resourceT;
    }

    /// <summary>
    /// 读取路径下全部资源  就是文件夹读取
    /// </summary>
    public T[] loadResources<T>(string path) where T : UnityEngine.Object
    {
        T[] resource;
        if (_resourcesDict.ContainsKey(path))
        {
            UnityEngine.Object[] o = null;
            _resourcesDict.TryGetValue(path, out o);
            // LoadAll<T> returns a T[], so the cast succeeds only when the same T is requested
            // again.
            return o as T[];
        }
        resource = _resourceLoader.loadResources<T>(path);
        _resourcesDict.Add(path, resource);
        return resource;
    }

    /// 及时清理加载的文件
    public void clearResourcesCache()
    {
        // Only the caches are dropped. Assets already handed out, tracked instances and
        // AssetBundles are left alone.
        _resourcesDict.Clear();
        _resourceDict.Clear();
    }
    /// <summary>
    /// 加载assetBundle资源  
    /// </summary>
    public T loadAB<T>(string path, string abName) where T : UnityEngine.Object
    {
        AssetBundle ab = null;
        if (_ABDic.TryGetValue(path, out ab))
        {
            // abName is the asset name within the cached bundle.
            return ab.LoadAsset<T>(abName);
        }
        ab = _resourceLoader.LoadFromFile(path);
        // A failed bundle load is not cached, so the next call tries the file again.
        if (ab == null)
            return null;
        _ABDic.Add(path, ab);
        return ab.LoadAsset<T>(abName);
    }
    /// <summary>
    /// 加载assetBundle资源
    /// </summary>
    public T[] loadABs<T>(string path, string abName) where T : UnityEngine.Object
    {
        AssetBundle ab = null;
        if (_ABDic.TryGetValue(path, out ab))
        {
            // This returns every asset of type T in the bundle.
            return ab.LoadAllAssets<T>();
        }
        ab = _resourceLoader.LoadFromFile(path);
        if (ab == null)
            return null;
        _ABDic.Add(path, ab);

        return ab.LoadAllAssets<T>();
    }

    /// <summary>
    /// 卸载加载过的AssetBundle资源
    /// isUnload 是否 强制销毁
    /// </summary>
    public void UnloadAssetBundle(bool isUnload = true)
    {
        if (_ABDic.Count == 0 || _ABDic == null)
        {
            return;
        }
        foreach (var item in _ABDic.Values)
        {
            // Unload(true) also destroys the assets loaded from each bundle, while false keeps
            // them alive.
            item.Unload(isUnload);
        }
        _ABDic.Clear();
    }

    /// <summary>
    /// 清除实例化的对象
    /// </summary>
    public void clearInstantiateList()
    {
        /// 重新构造一个容器  如果需要进入切换场景不销毁的对象 就放在创建的这个容器中 其余的就直接销毁
        List<GameObject> dontDestroyGames = new List<GameObject>();
        foreach (GameObject item in _instantiateList)
        {
            // Destroyed Unity objects compare equal to null, so instances already destroyed
            // elsewhere are dropped from the list.
            if (item != null)
            {
                if (isObjectIsDontDestroy(item.GetInstanceID()))
                {
                    dontDestroyGames.Add(item);
                }
                else
                {
                    UnityEngine.Object.Destroy(item);
                }
            }
        }
        _instantiateList.Clear();
        // The list is rebuilt to hold only the instances that were kept.
        _instantiateList.AddRange(dontDestroyGames);
    }

    /// <summary>
    /// 清除
    /// </summary>
    public void clear()
    {
        // Only the instances are cleared; the caches and bundles stay loaded.
        clearInstantiateList(); /// 清除实例化的对象
    }
}
