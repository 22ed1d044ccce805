/*
 * Damages SuperiorTrialPlayerEnemy objects tagged otherTag that stay inside this trigger, about
 * once per cooldown seconds.
 */
using UnityEngine;

public class SuperiorTrialPlayerPlazmaBallDamage : MonoBehaviour
{
    [SerializeField] private string otherTag;
    public float damage = 10f;
    public float cooldown = 0.5f;
    private float time;
    private bool isEnemy;
    private float lastHitStep = -1f;

    // Update is called once per frame
    void Update()
    {
        if (isEnemy)
        {
            time += Time.deltaTime;
        }
    }

    private void OnTriggerStay2D(Collider2D other)
    {
        if (other.tag == this.otherTag)
        {
            isEnemy = true;
            // Passes once time exceeds cooldown, or within the same physics step as the last hit,
            // so all overlapping targets are hit in that step; with the defaults, 10 damage lands
            // about every 0.5 s.
            if (time > cooldown || lastHitStep == Time.fixedTime)
            {
                lastHitStep = Time.fixedTime;
                SuperiorTrialPlayerEnemy enemy = other.GetComponent<SuperiorTrialPlayerEnemy>();
                if (enemy != null)
                {
                    enemy.TakeDamage(damage);
                }

                time = 0f;
            }
        }
    }

    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.tag == this.otherTag)
        {
            isEnemy = false;
        }
    }
}
