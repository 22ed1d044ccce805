/*
 * Shows one character's health, damage, speed and bullet speed as text, reading them from the
 * shared character array on the MenuSettings singleton.
 */
using UnityEngine;
using SuperiorTrialPlayer;
using UnityEngine.UI;
using ScriptableCharacter = SuperiorTrialPlayerScriptableCharacter;

namespace SuperiorTrialPlayer
{
    public class CharacterSelectStats : MonoBehaviour
    {
        [SerializeField]
        private Text healthText;
        [SerializeField]
        private Text damageText;
        [SerializeField]
        private Text speedText;
        [SerializeField]
        private Text bulSpeedText;

        private ScriptableCharacter[] Chars;

        public void ChangeTexts(int index)
        {
            // The array is read again on every call, so the text follows the current MenuSettings
            // data. An index outside the array throws IndexOutOfRangeException.
            Chars = MenuSettings.instance.scriptableCharacters;

            ScriptableCharacter currentCharacter = Chars[index];

            healthText.text = currentCharacter.maxHealth.ToString();
            damageText.text = currentCharacter.bulletDamage.ToString();
            speedText.text = currentCharacter.speed.ToString();
            bulSpeedText.text = currentCharacter.bulletSpeed.ToString();
        }
    }
}
