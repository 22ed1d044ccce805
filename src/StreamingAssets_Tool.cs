/*
 * Coroutines load PNG sprites and MP3 clips from file paths with UnityWebRequest, and cache each
 * result in one static dictionary keyed by the full path with extension, so later requests for
 * that path make no request until ClearStreamObj empties the cache. Results reach the caller
 * through a StreamingAssetsCall, an Action, an Image, an AudioSource or a list the caller owns.
 * The IEnumerator methods do nothing unless run with StartCoroutine. LoadString reads text
 * synchronously, and LoadSkinNamePath maps a skin key to a folder constant. The two callback
 * classes at the end pass a loaded sprite on to a UI component found in the scene.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;

public class StreamingAssets_Tool : MonoBehaviour
{
    /// <summary>
    /// Holds sprites and audio clips together, keyed by the final path; entries stay until
    /// ClearStreamObj, and the as-casts on lookup give null if the stored object is of another
    /// type.
    /// </summary>
    private static Dictionary<string, UnityEngine.Object> _streamingAssetsObject = new Dictionary<string, UnityEngine.Object>();

    public static IEnumerator LoadSprite(string url, StreamingAssetsCall call)
    {
        Sprite sprite = null;
        // The extension is added before both the existence check and the cache key, so callers
        // pass the path without ".png".
        url += ".png";
        // A missing file logs the path and still calls back with a null sprite, so the receiver
        // must handle null.
        if (!File.Exists(url))
        {
            Debug.LogError(url);
            call.StreamSprite(sprite);
        }
        else
        {
            // On a cache hit no request is made, and the callback fires before the coroutine's
            // first yield.
            if (_streamingAssetsObject.ContainsKey(url))
            {
                UnityEngine.Object ob = null;
                _streamingAssetsObject.TryGetValue(url, out ob);
                sprite = ob as Sprite;
            }
            else
            {
                using (UnityWebRequest request = UnityWebRequestTexture.GetTexture(url))
                {
                    // Suspends the coroutine until the request finishes; the using block disposes
                    // the request only after the texture has been read.
                    yield return request.SendWebRequest();
                    if (request.isDone)
                    {
                        Debug.Log(url);
                        Texture2D tex = ((DownloadHandlerTexture)request.downloadHandler).texture;
                        // The sprite covers the whole texture, with its pivot at the bottom-left
                        // corner (Vector2.zero).
                        sprite = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), Vector2.zero);
                        // Once cached, later calls for this url get this same Sprite instance.
                        _streamingAssetsObject.Add(url, sprite);
                    }
                }
            }
            call.StreamSprite(sprite);
        }
    }

    public static string LoadString(string url, StreamingAssetsTextType type)
    {
        // Only Json and Tet add an extension; None uses url as given.
        switch (type)
        {
            case StreamingAssetsTextType.Json:
                url += ".json";
                break;
            case StreamingAssetsTextType.Tet:
                url += ".txt";
                break;
            case StreamingAssetsTextType.None:
                break;
        }
        // Reads synchronously, unlike the other loaders, so a missing file throws instead of
        // yielding null.
        return File.ReadAllText(url);
    }

    public static IEnumerator LoadAudioClip(string url, AudioSource audio)
    {
        AudioClip clip = null;
        // There is no File.Exists check here; a failed request leaves clip null, and that null is
        // still assigned before Play is called.
        url += ".mp3";
        if (_streamingAssetsObject.ContainsKey(url))
        {
            UnityEngine.Object ob = null;
            _streamingAssetsObject.TryGetValue(url, out ob);
            clip = ob as AudioClip;
        }
        else
        {
            using (UnityWebRequest request = UnityWebRequestMultimedia.GetAudioClip(url, AudioType.UNKNOWN))
            {
                yield return request.SendWebRequest();
                // A clip is cached only when the request reports no error, so a failed load is
                // requested again on the next call.
                if (request.isDone && string.IsNullOrEmpty(request.error))
                {
                    clip = DownloadHandlerAudioClip.GetContent(request);
                    _streamingAssetsObject.Add(url, clip);
                }
            }
        }
        audio.clip = clip;
        audio.Play();
    }

    public static IEnumerator LoadAudioClip(string url, Action<AudioClip> call)
    {
        AudioClip audio = null;
        url += ".mp3";
        if (_streamingAssetsObject.ContainsKey(url))
        {
            UnityEngine.Object ob = null;
            _streamingAssetsObject.TryGetValue(url, out ob);
            audio = ob as AudioClip;
        }
        else
        {
            using (UnityWebRequest request = UnityWebRequestMultimedia.GetAudioClip(url, AudioType.UNKNOWN))
            {
                yield return request.SendWebRequest();
                if (request.isDone && string.IsNullOrEmpty(request.error))
                {
                    audio = DownloadHandlerAudioClip.GetContent(request);
                    _streamingAssetsObject.Add(url, audio);
                }
            }
        }
        // The callback runs once on both the cached and the request path, with null when the
        // request failed.
        call(audio);
    }

    public static IEnumerator LoadAudioClip(List<string> vs, List<AudioClip> clips)
    {
        // The caller's list is emptied first and then filled in the order of vs, one entry per
        // name; a failed load adds null, so indexes still line up with vs.
        clips.Clear();
        foreach (string v in vs)
        {
            string vv = v + ".mp3";
            AudioClip clip = null;
            if (_streamingAssetsObject.ContainsKey(vv))
            {
                UnityEngine.Object ob = null;
                _streamingAssetsObject.TryGetValue(vv, out ob);
                clip = ob as AudioClip;
            }
            else
            {
                using (UnityWebRequest request = UnityWebRequestMultimedia.GetAudioClip(vv, AudioType.UNKNOWN))
                {
                    // Each uncached name waits for its own request before the next starts, so the
                    // loads run one after another.
                    yield return request.SendWebRequest();
                    if (request.isDone && string.IsNullOrEmpty(request.error))
                    {
                        clip = DownloadHandlerAudioClip.GetContent(request);
                        _streamingAssetsObject.Add(vv, clip);
                    }
                }
            }
            clips.Add(clip);
            clip = null;
        }
    }

    /// <summary>
    /// Unlike the callback overload, this one skips the File.Exists check and writes the result,
    /// possibly null, straight into the Image.
    /// </summary>
    public static IEnumerator LoadSprite(string url, Image image)
    {
        Sprite sprite = null;
        url += ".png";
        if (_streamingAssetsObject.ContainsKey(url))
        {
            UnityEngine.Object ob = null;
            _streamingAssetsObject.TryGetValue(url, out ob);
            sprite = ob as Sprite;
        }
        else
        {
            using (UnityWebRequest request = UnityWebRequestTexture.GetTexture(url))
            {
                yield return request.SendWebRequest();
                if (request.isDone)
                {
                    Texture2D tex = ((DownloadHandlerTexture)request.downloadHandler).texture;
                    sprite = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), Vector2.zero);
                    _streamingAssetsObject.Add(url, sprite);
                }
            }
        }
        image.sprite = sprite;
    }

    /// <summary>
    /// Loads every .png and .jpg file in the folder chosen by LoadSkinNamePath into s, then calls
    /// a.
    /// </summary>
    public static IEnumerator LoadSprite(string path, List<Sprite> s, Action a = null)
    {
        List<string> files = new List<string>();
        //获取路径path下所有文件的名字，把它放在字符串数组里
        string[] sfiles = Directory.GetFiles(LoadSkinNamePath(path));
        s.Clear();
        if (sfiles.Length != 0)
        {
            //把皮肤素材的路径存储到字符串数组里面
            foreach (string file in sfiles)
            {
                //扩展名
                string extname = System.IO.Path.GetExtension(file); //获取扩展名
                // The comparison is case-sensitive, so files ending in ".PNG" or ".jpeg" are
                // skipped.
                if (extname == ".png" || extname == ".jpg")
                {
                    files.Add(file);
                }
            }
            for (int i = 0; i < files.Count; i++)
            {
                Sprite sprite = null;
                string url = files[i];
                // Cache keys here are the full file paths from Directory.GetFiles, already
                // carrying their extension.
                if (_streamingAssetsObject.ContainsKey(url))
                {
                    UnityEngine.Object ob = null;
                    _streamingAssetsObject.TryGetValue(url, out ob);
                    sprite = ob as Sprite;
                    s.Add(sprite);
                }
                else
                {
                    using (UnityWebRequest request = UnityWebRequestTexture.GetTexture(url))
                    {
                        yield return request.SendWebRequest();
                        if (request.isDone)
                        {
                            Texture2D tex = ((DownloadHandlerTexture)request.downloadHandler).texture;
                            sprite = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), Vector2.zero);
                            _streamingAssetsObject.Add(url, sprite);
                            s.Add(sprite);
                        }
                    }
                }
            }
        }
        // a runs even when the folder held no images, with s left empty.
        a?.Invoke();
    }

    public static string LoadSkinNamePath(string path)
    {
        // A key not listed falls to default, which shows an error tip and returns this empty
        // string; keys must match the lowercase cases exactly.
        string folderPath = "";
        switch (path)
        {
            case "animalskin_easy": folderPath = ResourceConst.StreamingAssetsPath.AnimalSkin_Easy; break;
            case "characterskin0_difficulty": folderPath = ResourceConst.StreamingAssetsPath.CharacterSkin0_Difficulty; break;
            case "characterskin0_easy": folderPath = ResourceConst.StreamingAssetsPath.CharacterSkin0_Easy; break;
            case "characterskin1_easy": folderPath = ResourceConst.StreamingAssetsPath.CharacterSkin1_Easy; break;
            case "fruits_easy": folderPath = ResourceConst.StreamingAssetsPath.Fruits_Easy; break;
            case "standard": folderPath = ResourceConst.StreamingAssetsPath.Standard; break;
            case "graph": folderPath = ResourceConst.StreamingAssetsPath.Graph; break;
            case "fruits": folderPath = ResourceConst.StreamingAssetsPath.Fruits; break;
            case "alphanumeric": folderPath = ResourceConst.StreamingAssetsPath.Alphanumeric; break;
            case "barbieprincess": folderPath = ResourceConst.StreamingAssetsPath.BarbiePrincess; break;
            case "face": folderPath = ResourceConst.StreamingAssetsPath.Face; break;
            case "flower": folderPath = ResourceConst.StreamingAssetsPath.Flower; break;
            case "hanzi": folderPath = ResourceConst.StreamingAssetsPath.Hanzi; break;
            case "insect": folderPath = ResourceConst.StreamingAssetsPath.Insect; break;
            case "nationalflag": folderPath = ResourceConst.StreamingAssetsPath.NationalFlag; break;
            case "trafficsigns": folderPath = ResourceConst.StreamingAssetsPath.TrafficSigns; break;
            case "food": folderPath = ResourceConst.StreamingAssetsPath.Food; break;
            case "weather": folderPath = ResourceConst.StreamingAssetsPath.Weather; break;
            case "exercise": folderPath = ResourceConst.StreamingAssetsPath.Exercise; break;
            case "trolley": folderPath = ResourceConst.StreamingAssetsPath.Trolley; break;
            case "stationery": folderPath = ResourceConst.StreamingAssetsPath.Stationery; break;
            case "letter": folderPath = ResourceConst.StreamingAssetsPath.Letter; break;
            case "colors": folderPath = ResourceConst.StreamingAssetsPath.Colors; break;
            case "dinosaur": folderPath = ResourceConst.StreamingAssetsPath.Dinosaur; break;
            case "plantsvs": folderPath = ResourceConst.StreamingAssetsPath.Plantsvs; break;
            case "ctable": folderPath = ResourceConst.StreamingAssetsPath.Ctable; break;
            case "concavetable": folderPath = ResourceConst.StreamingAssetsPath.ConcaveTable; break;
            case "candyblast": folderPath = ResourceConst.StreamingAssetsPath.CandyBlast; break;
            default: MonoSingleton<TipPerfabManager>.Instance.TipError("资源加载出错，请检查！"); break;
        }
        return folderPath;
    }

    public static void ClearStreamObj()
    {
        Debug.Log("清除数据");
        // Clearing only drops the dictionary's references; the cached Sprite, Texture2D and
        // AudioClip objects are not destroyed here.
        if (_streamingAssetsObject.Count > 0)
        {
            _streamingAssetsObject.Clear();
        }
    }
}

/// <summary>
/// StreamingAssetsCall receiver that hands the sprite to a UGUI_MainBase found with
/// FindObjectOfType; its audio and sprite-list members do nothing.
/// </summary>
public class GameTitleCallBack : StreamingAssetsCall
{
    public void StreamAudioClip(AudioClip ob)
    {
    }

    public void StreamSprite(Sprite ob)
    {
        // If no such object is active, FindObjectOfType returns null and this call throws.
        UnityEngine.Object.FindObjectOfType<UGUI_MainBase>().ImageitleSprite(ob);
    }

    public void StreamSprites(List<Sprite> ob)
    {
    }
}

/// <summary>
/// Same pattern as GameTitleCallBack, passing the sprite to a BackgroundRunning found in the scene.
/// </summary>
public class BackgroundPictureCallBack : StreamingAssetsCall
{
    public void StreamAudioClip(AudioClip ob)
    {
    }

    public void StreamSprite(Sprite ob)
    {
        UnityEngine.Object.FindObjectOfType<BackgroundRunning>().BackgroundPictureCallBackSprite(ob);
    }

    public void StreamSprites(List<Sprite> ob)
    {
    }
}
