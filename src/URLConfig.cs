/// <summary>
/// Plain data of paths and names for asset bundle config, audio and the scene.
/// </summary>
public class URLConfig
{
    public bool isSomehowScreen;
    public string assetBundleConfigURLpath;
    public string assetBundleConfigXML;
    public string backgroundmusic;
    public string soundmusic;

    public string senceName;



}
