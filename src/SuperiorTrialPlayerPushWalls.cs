/*
 * A wall trigger that keeps pushing the player or enemy along a fixed direction while they overlap
 * it. The push is skipped while the random-events generator has CanTeleport set.
 */
using UnityEngine;


public class SuperiorTrialPlayerPushWalls : MonoBehaviour, SuperiorTrialPlayerIStartable {

    [SerializeField]
    float pushDirectionX;

    [SerializeField]
    float pushDirectionY;

    [SerializeField]
    float pushForce = 20f;

    /// <summary>
    /// Set by FindEventGenerator from the object named RandomEventsGenerator.
    /// </summary>
    SuperiorTrialPlayerRandomEvents re;

    /// <summary>
    /// The event generator is looked up after 1 s. Until then re is null, and the walls push as
    /// with the open-border event off.
    /// </summary>
    public void StartGame ()
    {
        Invoke("FindEventGenerator", 1f);
    }

    void FindEventGenerator()
    {
        re = GameObject.Find("RandomEventsGenerator").GetComponent<SuperiorTrialPlayerRandomEvents>();
    }

    /// <summary>
    /// Runs on every physics step of overlap, so the knockback repeats until the character leaves.
    /// The direction is normalized, so only its angle counts and pushForce sets the strength; for
    /// example, (3, 4) becomes (0.6, 0.8).
    /// </summary>
    void OnTriggerStay2D(Collider2D other)
    {
        if (re == null || re.CanTeleport == false)
        {
            if (other.GetComponent<SuperiorTrialPlayerEnemy>() != null || other.GetComponent<SuperiorTrialPlayerPlayer>() != null)
            {
                if (other.GetComponent<SuperiorTrialPlayerPlayer>() != null)
                {
                    other.GetComponent<SuperiorTrialPlayerPlayer>().KnockBack((new Vector2(pushDirectionX, pushDirectionY)).normalized, pushForce);
                }
                if (other.GetComponent<SuperiorTrialPlayerEnemy>() != null)
                {
                    other.GetComponent<SuperiorTrialPlayerEnemy>().KnockBack((new Vector2(pushDirectionX, pushDirectionY)).normalized, pushForce);
                }
            }
        }
    }
}
