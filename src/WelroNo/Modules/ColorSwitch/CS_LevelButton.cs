/*
 * Holds the CS_LevelItem that a character or level button stands for; Start sets it to a new
 * default item.
 */
using UnityEngine;
using WelroNo.Modules;
using WelroNo.Modules.ColorSwitch;

namespace WelroNo.Modules.ColorSwitch
{
    public class CS_LevelButton:MonoBehaviour
    {
        public CS_LevelItem LevelItem;

        void Start()
        {
            LevelItem = new CS_LevelItem();
        }
    }
}
