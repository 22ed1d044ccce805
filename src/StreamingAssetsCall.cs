using UnityEngine;

/// <summary>
/// StreamingAssets 资源加载完成后的回调
/// </summary>
public interface StreamingAssetsCall
{
    void StreamSprite(Sprite ob);
}
