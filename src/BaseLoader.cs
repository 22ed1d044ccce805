/*
 * Declares the loading entry points for scenes, Resources assets, StreamingAssets assets and
 * AssetBundles. Every base version does nothing or returns null, so a subclass must override a
 * method before callers get real results.
 */
using System;
using UnityEngine;

// 资源加载的基类，可以在这层做一个资源管理器 
// 屏蔽具体的资源加载方式
public class BaseLoader
{

    /// <summary>
    /// The base version loads nothing, so a caller holding a plain BaseLoader sees no scene change.
    /// </summary>
    public virtual void LoadScene(string sceneName, bool isAdditive = false)
    {
    }

    public virtual AsyncOperation LoadSceneAsync(string sceneName, bool isAdditive = false)
    {
        return null;
    }

    //加载 Resource目录资源
    public virtual T loadResource<T>(string path) where T : UnityEngine.Object
    {
        return null;
    }

    //加载resource下的全部资源
    public virtual T[] loadResources<T>(string path) where T : UnityEngine.Object
    {
        return null;
    }

    //加载 StreamingAssets 目录资源 SD卡资源
    public virtual T loadStreamingAssets<T>(string path) where T : UnityEngine.Object
    {
        return null;
    }

    //加载 StreamingAssets下的这个资源下的全部资源
    public virtual T[] loadStreamingAssetss<T>(string path) where T : UnityEngine.Object
    {
        return null;
    }

    //加载资源  SD卡资源
    public virtual T loadABResource<T>(AssetBundle ab, string path) where T : UnityEngine.Object
    {
        return null;
    }


    //异步加载AB
    public virtual AssetBundleCreateRequest LoadFromFileAsync(string path)
    {
        return null;
    }

    //同步加载AB包
    public virtual AssetBundle LoadFromFile(string path)
    {
        return null;
    }

}
