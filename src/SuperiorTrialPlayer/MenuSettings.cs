/*
 * Holds menu-wide state as public fields on a static singleton: ten game-mode flags, a difficulty
 * string, the character data and animator arrays, an enemy index and the current level name. Other
 * components read and write these fields directly through instance.
 */
using UnityEngine;
using ScriptableCharacter = SuperiorTrialPlayerScriptableCharacter;


namespace SuperiorTrialPlayer
{
    public class MenuSettings : MonoBehaviour
    {
        public static MenuSettings instance;

        public bool noWalls = true;
        public bool randomWalls = true;
        public bool bouncyBullets = true;
        public bool randomExplosions = true;
        public bool volcano = true;
        public bool increasedDamage = true;
        public bool healthRegen = true;
        public bool cooldownReduction = true;
        public bool tripleBullet = true;
        public bool shield = true;
        public string difficulty = "Easy";

        [Header("Characters")]
        public ScriptableCharacter[] scriptableCharacters;
        public RuntimeAnimatorController[] animators;
        public int enemyIndex = 0;

        [Header("SceneManager")]
        public string levelName = "Menu";
        
        public void Awake()
        {
            // The first MenuSettings to run Awake becomes the instance. Later ones are kept alive
            // but are never reachable through instance.
            if (!instance)
            {
                instance = this;
            }
        }
    }
}
