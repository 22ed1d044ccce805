/*
 * Maps the BaseLoader entry points onto the Unity Resources, SceneManager and AssetBundle APIs.
 * The StreamingAssets methods keep the base behavior. Scene loads that replace the current scene
 * ask OtherDontGameObject to destroy its objects and swallow any exception from that call. The
 * synchronous path also does this for additive loads, while the async additive paths skip it.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

public class ResourceLoader : BaseLoader
{
    /// 加载路径在于Resources的文件
    public override T loadResource<T>(string path)
    {
        return Resources.Load<T>(path);
    }

    public override T[] loadResources<T>(string path)
    {
        return Resources.LoadAll<T>(path);
    }

    /// 加载路径在场景文件下的文件   isAdditive false表示  单场景加载  true表示  多场景模式 同步加载
    public override void LoadScene(string sceneName, bool isAdditive = false)
    {
        // Without the additive flag the new scene replaces every loaded scene; with it the new
        // scene is added alongside them.
        if (isAdditive)
        {
            SceneManager.LoadScene(sceneName, LoadSceneMode.Additive);
        }
        else
        {
            SceneManager.LoadScene(sceneName);
        }
        // The cleanup runs after the LoadScene call, but SceneManager.LoadScene completes on the
        // next frame, so the cleanup still runs before the switch. The empty catch keeps a failing
        // cleanup from stopping the load.
        try
        {
            /// 场景加载之前 清楚一些无用的对象
            MonoSingleton<OtherDontGameObject>.Instance.DestroyGame();
        }
        catch (Exception)
        {
        }
    }

    //异步加载
    public override AsyncOperation LoadSceneAsync(string sceneName, bool isAdditive = false)
    {
        if (isAdditive)
        {
            return SceneManager.LoadSceneAsync(sceneName, LoadSceneMode.Additive);
        }
        /// 场景加载之前 清楚一些无用的对象
        try
        {
            MonoSingleton<OtherDontGameObject>.Instance.DestroyGame();
        }
        catch (Exception)
        {
        }
        // The cleanup runs before the async load is started.
        return SceneManager.LoadSceneAsync(sceneName);
    }
    
    /// 异步加载当前场景
    public AsyncOperation LoadLocalSceneAsync( bool isAdditive = false)
    {

        if (isAdditive)
        {
            // This reloads the active scene by name; in additive mode a second copy is added next
            // to it.
            return SceneManager.LoadSceneAsync(SceneManager.GetActiveScene().name, LoadSceneMode.Additive);
        }
        /// 场景加载之前 清楚一些无用的对象
        try
        {
            MonoSingleton<OtherDontGameObject>.Instance.DestroyGame();
        }
        catch (Exception)
        {
        }
        return SceneManager.LoadSceneAsync(SceneManager.GetActiveScene().name);
    }

    public override T loadABResource<T>(AssetBundle ab, string path)
    {
        // ab must be an already loaded bundle, and path is the asset name inside it.
        return ab.LoadAsset<T>(path);
    }

    public override AssetBundle LoadFromFile(string path)
    {
        return AssetBundle.LoadFromFile(path);
    }

    public override AssetBundleCreateRequest LoadFromFileAsync(string path)
    {
        return AssetBundle.LoadFromFileAsync(path);
    }
}
