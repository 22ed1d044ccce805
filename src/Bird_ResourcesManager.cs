/*
 * Singleton holding the sprite lists that the game manager indexes to texture the player,
 * background and pipes; the lists start empty and must be filled before Init runs.
 */
using UnityEngine;
using System.Collections.Generic;

public class Bird_ResourcesManager : MonoSingleton<Bird_ResourcesManager>
{
    public List<Sprite> SkinList = new List<Sprite>();
    public List<Sprite> BGList = new List<Sprite>();
    public List<Sprite> PillarList = new List<Sprite>();

    protected override void Awake()
    {
        base.Awake();
    }
}
