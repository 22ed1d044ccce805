/*
 * Keeps ten game-mode toggles in sync with matching bools on the MenuSettings singleton. Awake
 * copies the stored settings into the toggles. SaveStatus copies the toggles back. Toggle changes
 * reach the settings only when SaveStatus is called. MenuSettings.instance must already be set
 * when Awake runs, or the first access throws NullReferenceException.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace SuperiorTrialPlayer
{
    public class GameModesPanel : MonoBehaviour
    {
        [SerializeField]
        private Toggle noWalls;
        [SerializeField]
        private Toggle randomWalls;
        [SerializeField]
        private Toggle bouncyBullets;
        [SerializeField]
        private Toggle randomExplosions;
        [SerializeField]
        private Toggle volcano;
        [SerializeField]
        private Toggle increasedDamage;
        [SerializeField]
        private Toggle healthRegen;
        [SerializeField]
        private Toggle cooldownReduction;
        [SerializeField]
        private Toggle tripleBullet;
        [SerializeField]
        private Toggle shield;

        void Awake()
        {
            // Setting isOn from code also invokes each toggle's onValueChanged listeners when the
            // value actually changes.
            noWalls.isOn = MenuSettings.instance.noWalls;
            randomWalls.isOn = MenuSettings.instance.randomWalls;
            bouncyBullets.isOn = MenuSettings.instance.bouncyBullets;
            randomExplosions.isOn = MenuSettings.instance.randomExplosions;
            increasedDamage.isOn = MenuSettings.instance.increasedDamage;
            healthRegen.isOn = MenuSettings.instance.healthRegen;
            cooldownReduction.isOn = MenuSettings.instance.cooldownReduction;
            tripleBullet.isOn = MenuSettings.instance.tripleBullet;
            volcano.isOn = MenuSettings.instance.volcano;
            shield.isOn = MenuSettings.instance.shield;
        }

        /// <summary>
        /// The assignments go in the same order as in Awake except for volcano, which is written
        /// after tripleBullet. Order does not matter here because each line is independent.
        /// </summary>
        public void SaveStatus()
        {
            MenuSettings.instance.noWalls = noWalls.isOn;
            MenuSettings.instance.randomWalls = randomWalls.isOn;
            MenuSettings.instance.bouncyBullets = bouncyBullets.isOn;
            MenuSettings.instance.randomExplosions = randomExplosions.isOn;
            MenuSettings.instance.increasedDamage = increasedDamage.isOn;
            MenuSettings.instance.healthRegen = healthRegen.isOn;
            MenuSettings.instance.cooldownReduction = cooldownReduction.isOn;
            MenuSettings.instance.tripleBullet = tripleBullet.isOn;
            MenuSettings.instance.volcano = volcano.isOn;
            MenuSettings.instance.shield = shield.isOn;
        }
    }
}
