/*
 * Runs a computer-controlled opponent whose stats, fire point, shield offset, collider and
 * animator come from the character that the menu settings select. Once isEnabled is set,
 * FixedUpdate advances a shot cooldown. It also picks a target whose accuracy depends on the
 * difficulty string, stores the direction and fires an animator trigger. Shoot is public and not
 * called here; when something calls it, it spawns one or three bullets along the stored direction
 * and pushes the body the other way as recoil. Player bullets listed in playerBullets are raycast
 * to decide whether to shoot them down, dodge or refresh the cooldown early.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using SuperiorTrialPlayerMenuSettings = SuperiorTrialPlayer.MenuSettings;

public class SuperiorTrialPlayerEnemy : MonoBehaviour, SuperiorTrialPlayerIStartable
{
    [Header("CharacterSO")]
    public SuperiorTrialPlayerScriptableCharacter[] ScriptableCharacters;

    [Header("Health")]
    [SerializeField] protected GameObject enemyHealthSlider;
    [SerializeField] protected GameObject enemyHealthBar;
    /// <summary>
    /// Copied from the character in StartGame, but health only takes this value in
    /// FindHealthSliders, 0.2 seconds later; until then health is 0.
    /// </summary>
    protected float maxHealth;
    [HideInInspector]
    public float health;

    [Header("Movement")]
    protected float speed;
    protected float maxSpeedX;
    protected float maxSpeedY;
    protected Rigidbody2D rb2D;

    [Header("Shooting")]
    [SerializeField] protected Transform firePoint;
    protected GameObject bulletPrefab;
    protected float bulletSpeed;
    protected float bulletDamage;
    protected float fireRate;
    /// <summary>
    /// Seconds since the last shot; a shot is prepared once it reaches fireRate * cooldownReductor.
    /// </summary>
    protected float cooldown;
    /// <summary>
    /// Written by PrepareToShoot and read by Shoot, so the two calls share this value; it is not
    /// normalized.
    /// </summary>
    protected Vector2 shootingDirection;

    [Header("AI")]
    [SerializeField] protected LayerMask enemyLayer;
    [HideInInspector]
    public List<GameObject> playerBullets = new List<GameObject>();
    /// <summary>
    /// Easy aims within ±4 units of the player on each axis, Medium within ±2, and a random shot
    /// lands anywhere in ±12 by ±7 around the world origin.
    /// </summary>
    protected float easyAccurateShotOffset = 4f;
    protected Vector2 randomShotVector = new Vector2(12f, 7f);
    protected float mediumAccurateShotOffset = 2f;
    /// <summary>
    /// An incoming bullet within 12.5 units is shot at; one within 15 units triggers a dodge on
    /// Easy, so bullets between 12.5 and 15 only cause dodging.
    /// </summary>
    protected float destroyIncomingBulletDistance = 12.5f;
    protected float dodgeIncomingBulletDistance = 15f;
    protected float minimumDistanceFromWalls = 5f;
    /// <summary>
    /// When set, the next Shoot leaves the cooldown 0.1 seconds short of the threshold and
    /// PrepareToShoot uses the "RefreshedShoot" trigger instead of "Shoot".
    /// </summary>
    protected bool hasToRefreshCooldown = false;

    protected SuperiorTrialPlayerPlayer player;
    protected CircleCollider2D powerUpZone;
    [HideInInspector]
    public float bulletDamageAmplifier = 1f;
    [HideInInspector]
    public float healthRegenRate;
    [HideInInspector]
    public float cooldownReductor = 1f;
    [HideInInspector]
    public bool isTripleShooting;

    [HideInInspector]
    public bool isGettingShield;
    [SerializeField]
    private GameObject shieldGraphics;
    private bool canGetShield = true;
    private bool hasShield = false;

    [HideInInspector]
    public SuperiorTrialPlayerScoreCounter scoreCounter;
    public bool isEnabled = false;
    protected Transform spawnPoint;
    protected Animator animator;

    protected string difficulty;
    private GameObject additionalStuff;
    /// <summary>
    /// Multiplies every local scale this script sets on the body and health bar, so y scale is ±0.7
    /// rather than ±1.
    /// </summary>
    float scale = 0.7f;

    private BoxCollider2D boxCollider2D;

    void Start()
    {
        // In other levels nothing is configured until the public StartGame is called.
        if(SuperiorTrialPlayerMenuSettings.instance.levelName == "Gameplay")
        {
            StartGame();
        }
    }
    public void StartGame()
    {
        // The same index selects both the character data and the animator controller, so the two
        // lists must line up.
        int charactersIndex = SuperiorTrialPlayerMenuSettings.instance.enemyIndex;
        ScriptableCharacters = SuperiorTrialPlayerMenuSettings.instance.scriptableCharacters;
        SuperiorTrialPlayerScriptableCharacter character = ScriptableCharacters[charactersIndex];
        maxHealth = character.maxHealth;

        speed = character.speed;
        maxSpeedX = character.maxSpeedX;
        maxSpeedY = character.maxSpeedY;
        rb2D = GetComponent<Rigidbody2D>();

        bulletPrefab = character.bulletPrefab;
        bulletSpeed = character.bulletSpeed;
        bulletDamage = character.bulletDamage;
        fireRate = character.fireRate;

        // In the Tutorial level these settings keep their defaults; difficulty stays null, so no
        // difficulty branch in PrepareToShoot matches and the target stays at the origin unless a
        // bullet is incoming.
        if (SuperiorTrialPlayerMenuSettings.instance.levelName != "Tutorial")
        {
            firePoint.transform.localPosition = new Vector2(character.firePointX, character.firePointY);
            shieldGraphics.transform.localPosition = new Vector2(character.shieldPositionX, character.shieldPositionY);
            healthRegenRate = character.healthRegenRate;
            bulletDamageAmplifier = character.bulletDamageAmplifier;
            cooldownReductor = character.cooldownReductor;
            additionalStuff = character.additionalStuff;
            if(additionalStuff != null)
            {
                // Instantiate already parents the copy to this transform with local placement, so
                // the SetParent call leaves it where it is.
                GameObject.Instantiate(additionalStuff, transform, false).transform.SetParent(transform);
            }
            animator = GetComponent<Animator>();
            animator.runtimeAnimatorController = SuperiorTrialPlayerMenuSettings.instance.animators[charactersIndex];

            boxCollider2D = GetComponent<BoxCollider2D>();
            boxCollider2D.offset = new Vector2(character.offsetX, character.offsetY);
            boxCollider2D.size = new Vector2(character.sizeX, character.sizeY);

            difficulty = SuperiorTrialPlayerMenuSettings.instance.difficulty;
            scoreCounter = FindObjectOfType<SuperiorTrialPlayerScoreCounter>();
            spawnPoint = GameObject.Find("RightSpawnPoint").transform;
            powerUpZone = GameObject.Find("PowerUpManager").GetComponent<CircleCollider2D>();
        }

        tag = "Enemy";
        cooldown = fireRate;

        // A y flip combined with a 180° turn mirrors the sprite horizontally; the scale set here
        // is replaced by the one scaled by 0.7 below.
        transform.localScale = new Vector3(1f, -1f, 1f);
        transform.eulerAngles = new Vector3(0f, 0f, -180f);
        enemyHealthBar.transform.localScale = new Vector3(1f, 1f, 1f);
        // Delaying this gives the player object time to appear; player stays null and health 0
        // until it runs.
        Invoke("FindHealthSliders", 0.2f);
        transform.localScale = new Vector3(1f, -1f, 1f) * scale;
    }
    protected void FindHealthSliders()
    {
        player = FindObjectOfType<SuperiorTrialPlayerPlayer>();
        // Health is filled here rather than in StartGame, so the bar reads empty for the first 0.2
        // seconds.
        health = maxHealth;
    }

    protected void FixedUpdate()
    {
        // isEnabled is public and is never set to true here, so the opponent stays inert until
        // something enables it.
        if (!isEnabled)
        {
            return;
        }
        // Inside FixedUpdate, Time.deltaTime returns the fixed step, so the cooldown counts real
        // seconds.
        cooldown += Time.deltaTime;
        // GetShield itself checks canGetShield, so a request made during the one-second shield
        // cooldown keeps retrying every step until it succeeds.
        if(isGettingShield && !hasShield)
        {
            GetShield();
        }
        // With fireRate 2 and cooldownReductor 1, a shot is prepared once about 2 seconds have
        // passed; because StartGame sets cooldown to fireRate, the first enabled step fires at
        // once whenever cooldownReductor is 1 or less.
        if (cooldown >= fireRate * cooldownReductor)
        {
            cooldown = 0f;
            PrepareToShoot();
        }
        ReturnRotation();
        Deaccelerate();
        ClampSpeed();
        RegenerateHealth();
    }
    protected void PrepareToShoot()
    {
        Vector2 targetPosition = Vector2.zero;
        // Random.Range with ints excludes 100, so the value is 0 to 99: on Easy 59% of shots are
        // aimed, 30% random and 11% skipped; on Medium 84% are aimed and 16% random.
        int aimingChance = UnityEngine.Random.Range(0, 100);

        if (difficulty == "Easy")
        {
            if (aimingChance > 40)
            {
                targetPosition = new Vector2(player.transform.position.x + UnityEngine.Random.Range(-easyAccurateShotOffset, easyAccurateShotOffset), player.transform.position.y + UnityEngine.Random.Range(-easyAccurateShotOffset, easyAccurateShotOffset));
            }
            else if (aimingChance > 10)
            {
                targetPosition = new Vector2(UnityEngine.Random.Range(-randomShotVector.x, randomShotVector.x), UnityEngine.Random.Range(-randomShotVector.y, randomShotVector.y));
            }
            else
            {
                // The cooldown was already zeroed, so a skipped shot costs a full interval.
                return;
            }
        }
        if(difficulty == "Medium")
        {
            if (aimingChance > 15)
            {
                targetPosition = new Vector2(player.transform.position.x + UnityEngine.Random.Range(-mediumAccurateShotOffset, mediumAccurateShotOffset), player.transform.position.y + UnityEngine.Random.Range(-mediumAccurateShotOffset, mediumAccurateShotOffset));
            }
            else
            {
                targetPosition = new Vector2(UnityEngine.Random.Range(-randomShotVector.x, randomShotVector.x), UnityEngine.Random.Range(-randomShotVector.y, randomShotVector.y));
            }
        }
        if(difficulty == "Hard")
        {
            targetPosition = new Vector2(player.transform.position.x, player.transform.position.y);
        }

        // This may replace the aimed target with a point mirrored away from the power-up zone, so
        // the recoil from Shoot carries the body toward the zone.
        if (difficulty == "Medium" || difficulty == "Hard")
        {
            targetPosition = GoToPowerUpZone(targetPosition);
        }

        // An incoming bullet overrides every earlier choice, turning the shot into an attempt to
        // hit that bullet; on Hard this call also sets hasToRefreshCooldown.
        GameObject closestPlayerBullet = GetClosestIncomingBullet(destroyIncomingBulletDistance);
        if(closestPlayerBullet != null)
        {
            targetPosition = closestPlayerBullet.transform.position;
        }
        Vector2 shootDirection = targetPosition - (Vector2)firePoint.transform.position;

        // The dodge replaces the aim, and Shoot recoils opposite to shootDirection, which is what
        // moves the body sideways out of the bullet's path.
        if(difficulty == "Easy")
        {
            closestPlayerBullet = GetClosestIncomingBullet(dodgeIncomingBulletDistance);
            if(closestPlayerBullet != null)
            {
                shootDirection = FindPerpendicularDirection((Vector2)firePoint.transform.position - (Vector2)closestPlayerBullet.transform.position);
            }
        }


        // Aiming into the left half keeps the body y-flipped with a normal health bar, and aiming
        // into the right half unflips the body and mirrors the bar so it keeps facing the same
        // way; angles of exactly ±90° match neither branch and leave the orientation unchanged.
        float angle = Mathf.Atan2(shootDirection.y, shootDirection.x) * Mathf.Rad2Deg;
        if ((angle > 90f && angle < 180f) || (angle < -90f && angle > -180f))
        {
            transform.eulerAngles = new Vector3(0f, 0f, angle);
            transform.localScale = new Vector3(1f, -1f, 1f) * scale;
            enemyHealthBar.transform.localScale = new Vector3(1f, 1f, 1f) * scale;
        }
        if (angle < 90f && angle > -90f)
        {
            transform.eulerAngles = new Vector3(0f, 0f, angle);
            transform.localScale = new Vector3(1, 1, 1) * scale;
            enemyHealthBar.transform.localScale = new Vector3(-1f, 1f, 1f) * scale;
        }

        shootingDirection = shootDirection;
        // Both triggers are animator parameters; the shot itself happens only when Shoot is
        // called.
        if (hasToRefreshCooldown == true)
        {
            animator.SetTrigger("RefreshedShoot");
        }
        else
        {
            animator.SetTrigger("Shoot");
        }
    }
    protected void RegenerateHealth()
    {
        // The rate is added once per fixed step, not per second: 0.01 at 50 steps per second
        // restores 0.5 health per second.
        health += healthRegenRate;
        if(health > maxHealth)
        {
            health = maxHealth;
        }
        RefreshHealthUI();
    }
    /// <summary>
    /// Reads the direction stored by the last PrepareToShoot, so calling it before any preparation
    /// fires along a zero vector.
    /// </summary>
    public void Shoot()
    {
        cooldown = 0f;
        if(hasToRefreshCooldown == true)
        {
            // With fireRate 2 and cooldownReductor 1 this sets cooldown to 1.9, so the next shot
            // comes about 0.1 seconds later.
            cooldown = fireRate * cooldownReductor - 0.1f;
        }
        hasToRefreshCooldown = false;
        if (isTripleShooting == false)
        {
            ShootCallback(shootingDirection, firePoint.position);
        }
        else
        {
            TripleShotCallback(shootingDirection, firePoint.position);
        }
        // Recoil pushes the body away from where it shot, with force equal to speed.
        Move(-shootingDirection.normalized);
    }
    /// <summary>
    /// Keeps bullets closer than maxDistance whose ray, cast 50 units along their velocity against
    /// enemyLayer, first hits this object, and returns the nearest of them.
    /// </summary>
    protected GameObject GetClosestIncomingBullet(float maxDistance) //This method finds what closest player bullet will collide with it
    {
        if (playerBullets.Count > 0)
        {
            // Starts empty and takes only bullets that are close and heading here; the closing
            // check below tests the chosen one again.
            GameObject closestBullet = null;
            foreach (GameObject bullet in playerBullets) //This foreach finds a bullet that is close to it and is heading towards it
            {
                if ((bullet.transform.position - transform.position).magnitude < maxDistance)
                {
                    // The ray only sees colliders on enemyLayer, so another object on that layer
                    // standing in between hides the bullet from this check.
                    if (Physics2D.Raycast((Vector2)bullet.transform.position, bullet.GetComponent<Rigidbody2D>().velocity, 50f, enemyLayer.value).transform != null)
                    {
                        if (Physics2D.Raycast((Vector2)bullet.transform.position, bullet.GetComponent<Rigidbody2D>().velocity, 50f, enemyLayer.value).transform.gameObject == gameObject)
                        {
                            if (closestBullet == null || (bullet.transform.position - transform.position).magnitude < (closestBullet.transform.position - transform.position).magnitude)
                            {
                                closestBullet = bullet;
                            }
                        }
                    }
                }
            }
            if (closestBullet != null && (closestBullet.transform.position - transform.position).magnitude < maxDistance)
            {
                if (Physics2D.Raycast((Vector2)closestBullet.transform.position, closestBullet.GetComponent<Rigidbody2D>().velocity, 50f, enemyLayer.value).transform != null)
                {
                    if (Physics2D.Raycast((Vector2)closestBullet.transform.position, closestBullet.GetComponent<Rigidbody2D>().velocity, 50f, enemyLayer.value).transform.gameObject == gameObject)
                    {
                        // This side effect happens on every call that finds a bullet on Hard,
                        // including the shoot-down check in PrepareToShoot.
                        if (difficulty == "Hard")
                        {
                            hasToRefreshCooldown = true; //If it realizes that a bullet is coming it will refresh its cooldown in the next shot
                        }
                        return closestBullet;
                    }
                }
            }
        }
            
        return null;
    }
    /// <summary>
    /// For a vector (x, y), (-y/x, 1) is perpendicular because x·(-y/x) + y·1 = 0; for (3, 4) this
    /// gives (-4/3, 1), or (4/3, -1) after the flip.
    /// </summary>
    protected Vector2 FindPerpendicularDirection(Vector2 baseVector) //This method calculates a perpendicular direction for dodging a bullet
    {
        float mainDirectionX = 1;
        // The sign flips when the nudged point lies left of or below the body; since Shoot recoils
        // opposite to the result, the vertical part of the dodge then points up, away from a
        // nearby bottom wall, and otherwise down, away from a top wall.
        if(CheckIfNearWalls(transform.position).x - transform.position.x < 0f || CheckIfNearWalls(transform.position).y - transform.position.y < 0f)
        {
            mainDirectionX = -1f;
        }
        return new Vector2(mainDirectionX * -baseVector.y / baseVector.x, 1f * mainDirectionX);
    }
    /// <summary>
    /// Returns targetPoint unchanged unless the walls are solid, meaning no teleport and no bounce
    /// event, and the body is within 5 units of one or more walls.
    /// </summary>
    protected Vector2 CheckIfNearWalls(Vector2 targetPoint) //Just checks if the enemies are in the walls
    {
        if (!GameObject.Find("RandomEventsGenerator").GetComponent<SuperiorTrialPlayerRandomEvents>().CanTeleport && !GameObject.Find("RandomEventsGenerator").GetComponent<SuperiorTrialPlayerRandomEvents>().IsBouncy)
        {
            Vector2 nearWallPoint = transform.position;
            // Each wall within range nudges the point 1 unit toward that wall; opposite walls that
            // are both near cancel out.
            if (Mathf.Abs(GameObject.Find("TopCollider").transform.position.y - transform.position.y) <= minimumDistanceFromWalls)
            {
                nearWallPoint = new Vector2(nearWallPoint.x, nearWallPoint.y + 1f);
            }
            if (Mathf.Abs(GameObject.Find("BottomCollider").transform.position.y - transform.position.y) <= minimumDistanceFromWalls)
            {
                nearWallPoint = new Vector2(nearWallPoint.x, nearWallPoint.y - 1f);
            }
            if (Mathf.Abs(GameObject.Find("LeftCollider").transform.position.x - transform.position.x) <= minimumDistanceFromWalls)
            {
                nearWallPoint = new Vector2(nearWallPoint.x - 1f, nearWallPoint.y);
            }
            if (Mathf.Abs(GameObject.Find("RightCollider").transform.position.x - transform.position.x) <= minimumDistanceFromWalls)
            {
                nearWallPoint = new Vector2(nearWallPoint.x + 1f, nearWallPoint.y);
            }
            // If the nudges cancel, the point equals the position and the caller's argument is
            // returned unchanged.
            if (nearWallPoint != (Vector2)transform.position)
            {
                targetPoint = nearWallPoint;
            }
        }
        return targetPoint;
    }
    /// <summary>
    /// When the zone is active and the body's collider does not overlap it, the target becomes the
    /// zone position reflected through the body, so aim points away from the zone and recoil moves
    /// toward it.
    /// </summary>
    protected Vector2 GoToPowerUpZone(Vector2 targetPoint) //Checks if the power up zone is up, then if it is not in the zone it will go towards it
    {
        if (powerUpZone.GetComponent<SuperiorTrialPlayerPowerUpManager>().powerUpIsOn)
        {
            if (!powerUpZone.bounds.Intersects(GetComponent<BoxCollider2D>().bounds))
            {
                if(difficulty == "Medium")
                {
                    // For example, with the body at (2, 0) and the zone at (6, 0) the target is
                    // (-2, 0): the shot goes left and the push goes right, toward the zone.
                    targetPoint = new Vector2((transform.position.x * 2f) - powerUpZone.transform.position.x, (transform.position.y * 2f) - powerUpZone.transform.position.y);
                }
                else if (difficulty == "Hard")
                {
                    // Hard reflects the nearest point of the zone's bounds instead of its centre
                    // and requests a quick follow-up shot, so it closes the distance faster.
                    targetPoint = new Vector2((transform.position.x * 2f) - powerUpZone.bounds.ClosestPoint(transform.position).x, (transform.position.y * 2f) - powerUpZone.bounds.ClosestPoint(transform.position).y);
                    hasToRefreshCooldown = true;
                }
            }
        }
        return targetPoint;
    }
    /// <summary>
    /// Each axis is clamped on its own, so diagonal speed can exceed either limit: limits of 3 and
    /// 2 allow about 3.6.
    /// </summary>
    protected void ClampSpeed()
    {
        if(rb2D.velocity.x > maxSpeedX)
        {
            rb2D.velocity = new Vector2(maxSpeedX, rb2D.velocity.y);
        }
        if (rb2D.velocity.x < -maxSpeedX)
        {
            rb2D.velocity = new Vector2(-maxSpeedX, rb2D.velocity.y);
        }
        if (rb2D.velocity.y > maxSpeedY)
        {
            rb2D.velocity = new Vector2(rb2D.velocity.x, maxSpeedY);
        }
        if (rb2D.velocity.y < -maxSpeedY)
        {
            rb2D.velocity = new Vector2(rb2D.velocity.x, -maxSpeedY);
        }
    }
    /// <summary>
    /// Force uses the default AddForce mode, so its effect depends on the body's mass.
    /// </summary>
    protected virtual void Move(Vector2 moveDirection)
    {
        rb2D.AddForce(moveDirection * speed);
    }
    /// <summary>
    /// The firePoint parameter hides the field of the same name; Shoot passes that field's position
    /// in.
    /// </summary>
    protected virtual void ShootCallback(Vector2 shootDirection, Vector2 firePoint)
    {
        // Normalizing makes bullet speed equal bulletSpeed whatever the length of the input
        // direction.
        shootDirection.Normalize();
        GameObject bullet = GameObject.Instantiate(bulletPrefab, firePoint, Quaternion.identity);
        bullet.GetComponent<SuperiorTrialPlayerBullet>().randomEvents = GameObject.Find("RandomEventsGenerator").GetComponent<SuperiorTrialPlayerRandomEvents>();
        bullet.GetComponent<SuperiorTrialPlayerBullet>().damage = bulletDamage * bulletDamageAmplifier;
        // The bullet carries this object's tag, which StartGame sets to "Enemy".
        bullet.tag = tag;
        float angle = Mathf.Atan2(shootDirection.y, shootDirection.x) * Mathf.Rad2Deg;
        if ((angle > 90f && angle < 180f) || (angle < -90f && angle > -180f))
        {
            bullet.transform.eulerAngles = new Vector3(0f, 0f, angle);
            bullet.transform.localScale = new Vector3(-1f, -1f, 1);
        }
        if (angle < 90f && angle > -90f)
        {
            bullet.transform.eulerAngles = new Vector3(0f, 0f, angle);
            bullet.transform.localScale = new Vector3(-1f, 1f, 1f);
        }
        // Velocity is set directly after spawning, so the bullet starts at full speed.
        bullet.GetComponent<Rigidbody2D>().velocity = shootDirection * bulletSpeed;
    }
    /// <summary>
    /// Fires the original direction plus copies rotated 30° either side; ShootCallback normalizes
    /// all three, so they share one speed.
    /// </summary>
    protected virtual void TripleShotCallback(Vector2 shootDirection, Vector2 firePoint)
    {
        //Rotate the shootDirection to create the triple shot
        Vector2 originalDirection = shootDirection;
        float angle = Mathf.Atan2(originalDirection.y, originalDirection.x) * Mathf.Rad2Deg; // we save it to prevent constant recalculations

        // Calculate the left and right directions in degrees
        float rotatedAngle_1 = angle + 30f;
        // For example, an angle of 170° becomes 200° and wraps to -160°, which points the same
        // way.
        if (rotatedAngle_1 > 180f) rotatedAngle_1 -= 360f; // Keep within range [-180, 180]

        float rotatedAngle_2 = angle - 30f;
        if (rotatedAngle_2 < -180f) rotatedAngle_2 += 360f; // Keep within range [-180, 180]

        // Convert degrees to radians for trigonometric functions
        Vector2 directionBullet_1 = new Vector2(Mathf.Cos(rotatedAngle_1 * Mathf.Deg2Rad), Mathf.Sin(rotatedAngle_1 * Mathf.Deg2Rad));
        Vector2 directionBullet_2 = new Vector2(Mathf.Cos(rotatedAngle_2 * Mathf.Deg2Rad), Mathf.Sin(rotatedAngle_2 * Mathf.Deg2Rad));

        // Instantiate bullets
        ShootCallback(originalDirection, firePoint);
        ShootCallback(directionBullet_1, firePoint);
        ShootCallback(directionBullet_2, firePoint);
    }
    protected void Deaccelerate()
    {
        // Removes 0.015 units per second of speed on each fixed step without changing direction,
        // about 0.75 per second at 50 steps per second.
        rb2D.velocity = Vector2.MoveTowards(rb2D.velocity, Vector2.zero, 0.015f);
    }
    /// <summary>
    /// Eases the z angle 0.4° per step toward 0 or -180, chosen by the sign of the y scale, and
    /// only when that scale is exactly 1 or -1.
    /// </summary>
    protected void ReturnRotation()
    {
        if(transform.localScale.y == 1)
        {
            transform.eulerAngles = new Vector3(transform.eulerAngles.x, transform.eulerAngles.y, Mathf.MoveTowardsAngle(transform.eulerAngles.z, 0f, 0.4f));
        }
        else if(transform.localScale.y == -1)
        {
            transform.eulerAngles = new Vector3(transform.eulerAngles.x, transform.eulerAngles.y, Mathf.MoveTowardsAngle(transform.eulerAngles.z, -180f, 0.4f));
        }
    }
    /// <summary>
    /// Scaling by the inverse of the magnitude normalizes the direction, so only blastForce sets
    /// the push strength.
    /// </summary>
    public void KnockBack(Vector2 direction, float blastForce)
    {
        rb2D.AddForce(direction * (1f / direction.magnitude) * blastForce);
    }

    /// <summary>
    /// An active shield absorbs the whole hit and is removed; otherwise the damage is reported to
    /// the score counter before health is reduced.
    /// </summary>
    public void TakeDamage(float damage)
    {
        if(hasShield)
        {
            LoseShield();
            return;
        }
        animator.SetTrigger("PlayerHit");
        scoreCounter.DamageDealt(damage);
        health -= damage;
        RefreshHealthUI();
        // Health can go below zero; the player's Stop is called on each hit that leaves it at or
        // below zero.
        if (health <= 0f)
        {
            player.Stop();
        }
    }
    /// <summary>
    /// Called every fixed step by RegenerateHealth as well as on damage.
    /// </summary>
    protected void RefreshHealthUI()
    {
        // Full health gives an x scale of -0.25 and half health gives -0.125; the negative factor
        // keeps the bar mirrored.
        enemyHealthSlider.transform.localScale = new Vector3(health / maxHealth * -0.25f, enemyHealthSlider.transform.localScale.y, enemyHealthSlider.transform.localScale.z);
    }
    /// <summary>
    /// canGetShield allows one shield until LoseShield's delay runs out, so repeated calls from
    /// FixedUpdate don't restart it.
    /// </summary>
    public void GetShield()
    {
        if (canGetShield)
        {
            hasShield = true;
            canGetShield = false;
            shieldGraphics.SetActive(true);
        }
    }
    public void LoseShield()
    {
        hasShield = false;
        shieldGraphics.SetActive(false);
        // After one second canGetShield becomes true again, and FixedUpdate restores the shield if
        // isGettingShield is still set.
        StartCoroutine(ShieldCooldown(1f, true));
    }
    private IEnumerator ShieldCooldown(float delay, bool activate)
    {
        yield return new WaitForSeconds(delay);
        canGetShield = activate;
    }
}
