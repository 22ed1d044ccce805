/*
 * Counts a score display up toward score: scoreToAdd holds the part not yet shown, and each step
 * shrinks it and writes score minus that remainder into the Text on this object. Update starts a
 * step every frame while any remainder is left, and onRoutine lets a step act only when true,
 * closing it for 0.1 seconds. The first instance becomes the static instance, and later copies
 * destroy their GameObject.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace WelroNo.Modules.ColorSwitch
{
    public class CS_Counting : MonoBehaviour
    {
        public bool onRoutine;
        public int score;
        public int scoreToAdd;
        private Text scoreText;

        public static CS_Counting instance;

        void Awake()
        {
            if (instance == null)
            {
                instance = this;
            }
            else if (instance != this)
            {
                Destroy(gameObject);
            }
        }

        void Start()
        {
            scoreText = transform.GetComponent<Text>();
        }

        void Update()
        {
            if (scoreToAdd > 0)
            {
                StartCoroutine(DecreaseScoreBuffer());
            }
        }

        public IEnumerator DecreaseScoreBuffer()
        {
            if (onRoutine == true)
            {
                onRoutine = false;
                // Halving above 10, then counting down by one: with score 100 and 40 pending, the
                // display shows 080, 090, then 091, one step per 0.1 seconds.
                if (scoreToAdd > 10)
                {
                    scoreToAdd /= 2;
                }
                else
                {
                    scoreToAdd--;
                }
                if (scoreText)
                {
                    scoreText.text = string.Format("{0:000}", score - scoreToAdd);
                }
                yield return new WaitForSeconds(0.1f);
                onRoutine = true;
            }
        }

        public void RestartCounting()
        {
            scoreToAdd = 0;
        }
    }
}
