/*
 * Deals the serialized damage to each player or enemy collider when it enters this object's 2D
 * trigger.
 */
using UnityEngine;

public class SuperiorTrialPlayerRandomExplosion : MonoBehaviour {

    [SerializeField]
    int damage;

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.GetComponent<SuperiorTrialPlayerPlayer>() != null)
        {
            other.GetComponent<SuperiorTrialPlayerPlayer>().TakeDamage(damage);
        }
        if (other.GetComponent<SuperiorTrialPlayerEnemy>() != null)
        {
            other.GetComponent<SuperiorTrialPlayerEnemy>().TakeDamage(damage);
        }
    }
}
