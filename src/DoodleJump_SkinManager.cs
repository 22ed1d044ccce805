/*
 * Holds the skins, two sprites each; the player shows A while ready to fire and B during cooldown.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class DoodleJump_SkinManager : MonoSingleton<DoodleJump_SkinManager>
{
    [System.Serializable]
    public class Skin
    {
        public Sprite ACharacter;
        public Sprite BCharacter;
    }
    public List<Skin> Skins = new List<Skin>();
}
