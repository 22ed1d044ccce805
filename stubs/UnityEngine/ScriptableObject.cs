// Stand-in for Unity's ScriptableObject: a plain data asset.
namespace UnityEngine
{
    public class ScriptableObject : Object
    {
    }
}
