/*
 * Holds the character sprite list behind a single static Instance. It loads the saved game in
 * every Awake, even on a duplicate that then destroys itself.
 */
using UnityEngine;

namespace WelroNo.Modules.ColorSwitch
{
    public class CS_CharacterManager : MonoBehaviour
    {

        public Sprite[] characterSprites;
        public static CS_CharacterManager Instance;

        void Awake()
        {
            CS_SaveLoad.LoadSavedGame();

            if (Instance == null)
            {
                Instance = this;
            }
            else if (Instance != this)
            {
                Destroy(gameObject);
            }
        }
    }
}
