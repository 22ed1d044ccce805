/*
 * Drives the player's character. Its stats come from a ScriptableCharacter chosen by index. Each
 * frame while isEnabled, it counts up the shot cooldown, picks up a pending shield, aims and fires
 * on left click, eases speed and rotation, caps velocity and regenerates health. Start picks the
 * Gameplay or CharacterSelect setup from the menu settings' level name. Firing goes through
 * RotateToShoot, which triggers the Shoot animation, and Shoot, which spawns bullets and pushes
 * the character back opposite the shot. Damage is absorbed by a shield if one is up; otherwise it
 * lowers health, and at zero Stop freezes both fighters, hides whoever is dead and asks the game
 * manager to end the match.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using SuperiorTrialPlayerMenuSettings = SuperiorTrialPlayer.MenuSettings;

/// <summary>
/// 玩家类，代表玩家角色
/// </summary>
public class SuperiorTrialPlayerPlayer : MonoBehaviour, SuperiorTrialPlayerIStartable
{
    /// <summary>
    /// 角色设置
    /// </summary>
    [Header("CharacterSO")]
    private SuperiorTrialPlayerScriptableCharacter[] ScriptableCharacters;

    /// <summary>
    /// 生命值
    /// </summary>
    [Header("Health")]
    [SerializeField] protected GameObject myHealthSlider;
    [SerializeField] protected GameObject myHealthBar;
    [HideInInspector] protected GameObject damageOverlay;
    [HideInInspector] private float maxHealth;
    /// <summary>
    /// Keeps its previous value until FindHealthSliders sets it to maxHealth 0.2 s after StartGame.
    /// </summary>
    [HideInInspector] public float health;

    /// <summary>
    /// 移动
    /// </summary>
    [Header("Movement")]
    protected float speed;          // 玩家移动速度
    protected float maxSpeedX;
    protected float maxSpeedY;
    protected Rigidbody2D rb2D;     // 刚体组件

    /// <summary>
    /// 射击
    /// </summary>
    [Header("Shooting")]
    [SerializeField] private Transform firePoint;     // 射击点
    protected GameObject bulletPrefab;
    protected float bulletSpeed;
    protected float bulletDamage;
    protected float fireRate;                         // 射击间隔
    protected Vector2 shootingDirection;              // 射击方向（鼠标点击位置）
    /// <summary>
    /// Seconds since the last shot; Update adds Time.deltaTime, and a click fires once it reaches
    /// fireRate * cooldownReductor, e.g. fireRate 0.5 and cooldownReductor 0.8 allow a shot every
    /// 0.4 s.
    /// </summary>
    protected float cooldown;

    /// <summary>
    /// 道具
    /// </summary>
    [Header("Powerups")]
    [HideInInspector] public float healthRegenRate;     // 生命自动回复速度（character setting）
    [HideInInspector] public bool isTripleShooting = false;    // 三连射击
    [HideInInspector] public float bulletDamageAmplifier = 1f;
    [HideInInspector] public float cooldownReductor = 1f;
    /// <summary>
    /// Set from outside; while true, Update takes a new shield whenever none is up and canGetShield
    /// allows it.
    /// </summary>
    [HideInInspector] public bool isGettingShield = false;
    /// <summary>
    /// Cleared when a shield is taken and set back only by the coroutine that LoseShield starts,
    /// one second after the shield breaks.
    /// </summary>
    [HideInInspector] public bool canGetShield = true;
    private bool hasShield = false;

    /// <summary>
    /// 别的东西
    /// </summary>
    [HideInInspector] public Animator animator;                     // 动画器组件
    [HideInInspector] public SuperiorTrialPlayerScoreCounter scoreCounter;   // 分数计数器

    [HideInInspector] public Transform spawnPoint;                  // 生成点（没用）

    [SerializeField] private GameObject shieldGraphics;             // 护盾特效图片游戏对象
    [HideInInspector] public GameObject particles;
    protected SuperiorTrialPlayerEnemy enemy;

    /// <summary>
    /// Size factor applied whenever the character is flipped; the sign of the y scale records which
    /// way it faces.
    /// </summary>
    private float scale = 0.7f;

    // 启动函数
    private void Start()
    {
        // 判断场景，开始游戏
        if (SuperiorTrialPlayerMenuSettings.instance.levelName == "Gameplay")
        {
            StartGame();
        }

        if (SuperiorTrialPlayerMenuSettings.instance.levelName == "CharacterSelect")
        {
            StartCharacterSelect();
        }
    }

    /// <summary>
    /// 捡起盾牌
    /// </summary>
    public void GetShield()
    {
        // Does nothing while canGetShield is false, so a pickup cannot stack or refresh a shield
        // that is up or still cooling down.
        if (canGetShield)
        {
            hasShield = true;
            canGetShield = false;
            shieldGraphics.SetActive(true);
        }
    }

    /// <summary>
    /// 失去盾牌
    /// </summary>
    public void LoseShield()
    {
        hasShield = false;
        shieldGraphics.SetActive(false);
        // 冷却时间：1秒
        StartCoroutine(ShieldCooldown(1f, true));
    }

    /// <summary>
    /// 盾牌冷却
    /// </summary>
    /// <param name="delay">延迟时间(s)</param>
    /// <param name="activate"></param>
    /// <returns></returns>
    private IEnumerator ShieldCooldown(float delay, bool activate)
    {
        // After delay seconds canGetShield becomes activate; LoseShield passes true, which lets
        // GetShield work again.
        yield return new WaitForSeconds(delay);
        canGetShield = activate;
    }

    /// <summary>
    /// 用于Gameplay，游戏开始
    /// </summary>
    public void StartGame()
    {
        // Stays 0 for Tutorial, so the tutorial always uses the first character entry.
        int setting = 0;

        if (SuperiorTrialPlayerMenuSettings.instance.levelName == "Gameplay")
        {
            // 获取当前选择的角色
            setting = PlayerPrefs.GetInt("CharacterIndex");
            // Must run before cooldown is set below, because it loads fireRate; starting cooldown
            // at fireRate lets the first click fire at once.
            SetNewCharacter(setting);
            // 找一些东西
            scoreCounter = FindObjectOfType<SuperiorTrialPlayerScoreCounter>();
            spawnPoint = GameObject.Find("LeftSpawnPoint").transform;
        }

        if (SuperiorTrialPlayerMenuSettings.instance.levelName == "Tutorial")
        {
            SetNewCharacter(setting);
        }

        // 设置角色的初始位置、旋转、生命值等属性
        transform.localScale = new Vector3(1f, 1f, 1f);
        transform.eulerAngles = new Vector3(0f, 0f, 0f);
        // 设置角色的生命值条
        myHealthBar.transform.localScale = new Vector3(-1f, 1f, 1f);
        damageOverlay = GameObject.Find("DamageOverlay");

        // This tag is copied onto every bullet in ShootCallback.
        tag = "Player";

        // 初始化射击冷却时间
        cooldown = fireRate;

        // 延迟查找健康条
        Invoke("FindHealthSliders", 0.2f);

        // Final scale turns the character upside down at 0.7 size, the same facing RotateToShoot
        // uses for aims to the left, and replaces the unit scale set above.
        transform.localScale = new Vector3(1, -1, 1) * scale;
    }

    /// <summary>
    /// 用于CharacterSelect
    /// </summary>
    public void StartCharacterSelect() 
    {
        // 设置角色的初始位置、旋转、生命值等属性
        transform.localScale = new Vector3(1f, 1f, 1f);
        transform.eulerAngles = new Vector3(0f, 0f, 0f);
        // 设置角色的生命值条
        myHealthBar.SetActive(false);

        // The fireRate copied into cooldown below is whatever SetNewCharacter last loaded, or 0 if
        // it has not run on this object.
        tag = "Player";

        // 初始化射击冷却时间
        cooldown = fireRate;
    }

    /// <summary>
    /// Copies the stats of ScriptableCharacters[index] into this component and into the collider,
    /// fire point and shield child; index must be valid for both scriptableCharacters and animators
    /// in the menu settings, which are matched by position.
    /// </summary>
    public void SetNewCharacter(int index)
    {
        ScriptableCharacters = SuperiorTrialPlayerMenuSettings.instance.scriptableCharacters;
        SuperiorTrialPlayerScriptableCharacter ScriptableCharacter = ScriptableCharacters[index];

        // 设置角色的各种属性，生命值、速度等
        maxHealth = ScriptableCharacter.maxHealth;
        speed = ScriptableCharacter.speed;
        maxSpeedX = ScriptableCharacter.maxSpeedX;
        maxSpeedY = ScriptableCharacter.maxSpeedY;
        rb2D = GetComponent<Rigidbody2D>();
        firePoint.transform.localPosition = new Vector2(ScriptableCharacter.firePointX, ScriptableCharacter.firePointY);
        bulletPrefab = ScriptableCharacter.bulletPrefab;
        bulletSpeed = ScriptableCharacter.bulletSpeed;
        bulletDamage = ScriptableCharacter.bulletDamage;
        fireRate = ScriptableCharacter.fireRate;

        shieldGraphics.transform.localPosition = new Vector2(ScriptableCharacter.shieldPositionX, ScriptableCharacter.shieldPositionY);

        healthRegenRate = ScriptableCharacter.healthRegenRate;

        bulletDamageAmplifier = ScriptableCharacter.bulletDamageAmplifier;
        cooldownReductor = ScriptableCharacter.cooldownReductor;

        additionalStuff = ScriptableCharacter.additionalStuff;
        // Destroys the effect from a previous character first, so repeated switches leave at most
        // one additionalStuff instance as a child.
        if (particles != null)
        {
            Destroy(particles);
        }

        if (additionalStuff != null)
        {
            particles = Instantiate(additionalStuff, transform, false);
            particles.transform.SetParent(transform);
        }

        // 获取动画和碰撞体组件并设置属性
        animator = GetComponent<Animator>();
        animator.runtimeAnimatorController = SuperiorTrialPlayerMenuSettings.instance.animators[index];
        boxCollider2D = GetComponent<BoxCollider2D>();
        boxCollider2D.offset = new Vector2(ScriptableCharacter.offsetX, ScriptableCharacter.offsetY);
        boxCollider2D.size = new Vector2(ScriptableCharacter.sizeX, ScriptableCharacter.sizeY);
    }


    /// <summary>
    /// Runs 0.2 s after StartGame through Invoke; the enemy reference used by ShootCallback and
    /// Stop is null until then, and health is filled to maxHealth here.
    /// </summary>
    protected void FindHealthSliders()
    {
        // 查找敌人
        enemy = FindObjectOfType<SuperiorTrialPlayerEnemy>();

        // 生命值拉满
        health = maxHealth;
    }

    // 更新函数
    protected void Update()
    {
        // isEnabled is switched by the game manager and by Stop; while it is false nothing below
        // runs, including regeneration and velocity capping.
        if (!isEnabled)
        {
            return;
        }

        // 更新射击冷却时间
        cooldown += Time.deltaTime;

        if (isGettingShield && !hasShield)
        {
            GetShield();
        }

        // 处理射击输入
        if (Input.GetMouseButtonDown(0) && cooldown >= fireRate * cooldownReductor)
        {
            // 获取鼠标点击位置
            Vector2 mouseWorldPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            // 处理射击事件
            RotateToShoot(mouseWorldPos);
        }


        // Deaccelerate trims speed first, then ClampSpeed caps what is left on each axis.
        Deaccelerate();
        ReturnRotation();
        ClampSpeed();

        // 生命值自动回复
        // 生命值增加
        RegenerateHealth();
    }

    protected void RegenerateHealth()
    {
        // Clamped below so regeneration never exceeds maxHealth; the slider is refreshed every
        // frame even when health is unchanged.
        health += healthRegenRate;
        // 生命值上线
        if (health > maxHealth)
        {
            health = maxHealth;
        }
        RefreshHealthUI();
    }

    /// <summary>
    /// 旋转到射击方向
    /// </summary>
    /// <param name="mouseWorldPos">鼠标点击位置</param>
    public void RotateToShoot(Vector2 mouseWorldPos)
    {
        // 重置射击冷却时间
        cooldown = 0f;
        // 计算射击方向
        Vector2 direction = mouseWorldPos - (Vector2)firePoint.transform.position;
        // 计算旋转角度
        float rotZ = Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg;

        // Aims into the left half (between 90 and 180 or between -90 and -180 degrees) flip the
        // sprite with a negative y scale and mirror the health bar; exactly ±90 or 180 match
        // neither branch and keep the previous facing, though the direction is still stored.
        if (rotZ > 90 && rotZ < 180 || rotZ < -90 && rotZ > -180)
        {
            transform.eulerAngles = new Vector3(0, 0, rotZ);
            transform.localScale = new Vector3(1, -1, 1) * scale;

            myHealthBar.transform.localScale = new Vector3(1, 1, 1) * scale;
        }
        if (rotZ < 90 && rotZ > -90)
        {
            transform.eulerAngles = new Vector3(0, 0, rotZ);
            transform.localScale = new Vector3(1, 1, 1) * scale;

            myHealthBar.transform.localScale = new Vector3(-1, 1, 1) * scale;
        }
        shootingDirection = direction;

        // 触发射击动画
        animator.SetTrigger("Shoot");

    }

    /// <summary>
    /// 射击
    /// </summary>
    public void Shoot()
    {
        // Cooldown is reset here as well as in RotateToShoot, so the wait counts from the moment
        // the bullets are spawned.
        cooldown = 0f;

        if (!isTripleShooting)
        {
            ShootCallback(shootingDirection, (Vector2)firePoint.position);
        }
        else
        {
            TripleShotCallback(shootingDirection, (Vector2)firePoint.position);
        }

        // Recoil: a force opposite the aim, scaled by the character's speed.
        Move(-shootingDirection.normalized);
    }


    /// <summary>
    /// 发射子弹
    /// </summary>
    /// <param name="shootDirection">射击方向</param>
    /// <param name="firePoint">发射位置</param>
    protected virtual void ShootCallback(Vector2 shootDirection, Vector2 firePoint)
    {
        // Normalized so the bullet's speed equals bulletSpeed however far the click was from the
        // fire point.
        shootDirection.Normalize();
        // 创建子弹实例
        GameObject bullet = Instantiate(bulletPrefab, firePoint, Quaternion.identity);
        // Outside Gameplay and Tutorial, e.g. in CharacterSelect, the bullet keeps its prefab
        // damage and gets no random events link.
        if (SuperiorTrialPlayerMenuSettings.instance.levelName == "Gameplay" || SuperiorTrialPlayerMenuSettings.instance.levelName == "Tutorial")
        {
            bullet.GetComponent<SuperiorTrialPlayerBullet>().randomEvents = GameObject.Find("RandomEventsGenerator").GetComponent<SuperiorTrialPlayerRandomEvents>();
            // e.g. bulletDamage 10 with an amplifier of 1.5 gives 15 damage.
            bullet.GetComponent<SuperiorTrialPlayerBullet>().damage = bulletDamage * bulletDamageAmplifier;
            if (SuperiorTrialPlayerMenuSettings.instance.levelName == "Gameplay")
            {
                // Adds the bullet to the enemy's playerBullets list; this uses the enemy found by
                // FindHealthSliders.
                enemy.playerBullets.Add(bullet);
            }
        }

        // Copies this object's tag, set to Player at start, onto the bullet.
        bullet.tag = tag;

        float bulletRot = Mathf.Atan2(shootDirection.y, shootDirection.x) * Mathf.Rad2Deg;
        // 根据射击方向旋转子弹
        if (bulletRot > 90 && bulletRot < 180 || bulletRot < -90 && bulletRot > -180)
        {
            // Bullet sprite flipping uses the same angle ranges as RotateToShoot.
            bullet.transform.eulerAngles = new Vector3(0, 0, bulletRot);
            bullet.transform.localScale = new Vector3(-1, -1, 1);
        }
        if (bulletRot < 90 && bulletRot > -90)
        {
            bullet.transform.eulerAngles = new Vector3(0, 0, bulletRot);
            bullet.transform.localScale = new Vector3(-1, 1, 1);
        }
        // 设置子弹移动方向
        bullet.GetComponent<Rigidbody2D>().velocity = shootDirection * bulletSpeed;
    }

    protected virtual void TripleShotCallback(Vector2 shootDirection, Vector2 firePoint)
    {
        // 原始方向向量
        Vector2 direction = shootDirection;

        // 计算原始方向向量对应的角度
        float originalAngle = Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg;

        // 计算方向右边30度的新方向向量
        float rightAngle = originalAngle + 30;
        // Wraps into the -180 to 180 range, e.g. an aim of 170 gives 200, which becomes -160; cos
        // and sin give the same vector either way.
        if (rightAngle > 180)
        {
            rightAngle -= 360;
        }
        Vector2 rightDirection = new Vector2(Mathf.Cos(rightAngle * Mathf.Deg2Rad), Mathf.Sin(rightAngle * Mathf.Deg2Rad));

        // 计算方向左边30度的新方向向量
        float leftAngle = originalAngle - 30;
        if (leftAngle < -180)
        {
            leftAngle += 360;
        }
        Vector2 leftDirection = new Vector2(Mathf.Cos(leftAngle * Mathf.Deg2Rad), Mathf.Sin(leftAngle * Mathf.Deg2Rad));

        // The centre shot and the two side shots each go through ShootCallback, so each gets its
        // own damage, tag and enemy-list entry.
        ShootCallback(direction, firePoint);
        ShootCallback(rightDirection, firePoint);
        ShootCallback(leftDirection, firePoint);
    }

    /// <summary>
    /// 移动
    /// </summary>
    /// <param name="moveDirection"></param>
    protected virtual void Move(Vector2 moveDirection)
    {
        rb2D.AddForce(moveDirection * speed);
    }

    /// <summary>
    /// 限制速度
    /// </summary>
    protected void ClampSpeed()
    {
        // Each axis is capped separately, so diagonal speed can reach the length of (maxSpeedX,
        // maxSpeedY).
        if (rb2D.velocity.x > maxSpeedX)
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
    /// 减速
    /// </summary>
    protected void Deaccelerate()
    {
        // Lowers speed by 0.015 per frame along the current direction and stops at zero without
        // overshooting.
        rb2D.velocity = Vector2.MoveTowards(rb2D.velocity, Vector2.zero, 0.015f);
    }

    /// <summary>
    /// 返回原来的旋转角度（旋转为0°或180°）
    /// </summary>
    protected void ReturnRotation()
    {
        // Compares the y scale with exactly 1 or -1 and eases the z angle 0.4 degrees per frame
        // toward 0 or -180 respectively.
        if (transform.localScale.y == 1)
        {
            transform.eulerAngles = new Vector3(transform.eulerAngles.x, transform.eulerAngles.y,
            Mathf.MoveTowardsAngle(transform.eulerAngles.z, 0, 0.4f));
        }
        else if (transform.localScale.y == -1)
        {
            transform.eulerAngles = new Vector3(transform.eulerAngles.x, transform.eulerAngles.y,
            Mathf.MoveTowardsAngle(transform.eulerAngles.z, -180, 0.4f));
        }
    }

    /// <summary>
    /// 击退
    /// </summary>
    /// <param name="direction">击退方向</param>
    /// <param name="blastForce">击退程度</param>
    public void KnockBack(Vector2 direction, float blastForce)
    {
        // Dividing by the magnitude normalizes direction, so the applied force has length
        // blastForce whatever the length of the input vector.
        rb2D.AddForce(direction * (1 / direction.magnitude) * blastForce);
    }

    /// <summary>
    /// 受到伤害
    /// </summary>
    /// <param name="damage">伤害值</param>
    public void TakeDamage(float damage)
    {
        // A shield absorbs the whole hit, however large, and is then removed.
        if (hasShield)
        {
            LoseShield();
            return;
        }
        damageOverlay.GetComponent<Animator>().SetTrigger("DamageOverlayTrigger");
        if (scoreCounter != null)
        {
            scoreCounter.DamageTaken(damage);
        }
        animator.SetTrigger("PlayerHit");
        health -= damage;
        RefreshHealthUI();

        // In Tutorial, health may reach zero or below without ending anything.
        if (health <= 0 && SuperiorTrialPlayerMenuSettings.instance.levelName != "Tutorial")
        {
            Stop();
        }
    }

    public void Stop()
    {
        // Both fighters are frozen first, so neither moves or shoots while the end sequence runs.
        enemy.isEnabled = false;
        enemy.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
        this.isEnabled = false;
        GetComponent<Rigidbody2D>().velocity = Vector2.zero;

        // Each side with health at or below zero is hidden: its renderer is disabled, every sprite
        // in it and its children is made transparent, and its particles stop. If both are dead,
        // both are hidden.
        if (enemy.health <= 0)
        {
            enemy.GetComponent<Animator>().enabled = false;
            enemy.GetComponent<SpriteRenderer>().enabled = false;
            SpriteRenderer[] sprites = enemy.GetComponentsInChildren<SpriteRenderer>();
            foreach (var sprite in sprites)
            {
                sprite.color = new Color(1, 1, 1, 0);
            }
            ParticleSystem[] particles = enemy.GetComponentsInChildren<ParticleSystem>();
            foreach (var particle in particles)
            {
                particle.Stop();
            }
        }

        if (health <= 0)
        {
            GetComponent<SpriteRenderer>().enabled = false;
            SpriteRenderer[] sprites = GetComponentsInChildren<SpriteRenderer>();
            foreach (var sprite in sprites)
            {
                sprite.color = new Color(1, 1, 1, 0);
            }
            ParticleSystem[] particles = GetComponentsInChildren<ParticleSystem>();
            foreach (var particle in particles)
            {
                particle.Stop();
            }
        }

        // EndGame ignores repeat calls, so a later Stop has no second effect.
        FindObjectOfType<SuperiorTrialPlayerGameManager>().EndGame();
    }

    /// <summary>
    /// Sets the slider's x scale to health / maxHealth * -0.25, e.g. full health gives -0.25 and
    /// half gives -0.125; the negative sign mirrors the bar.
    /// </summary>
    protected void RefreshHealthUI()
    {
        // 更新血条UI
        myHealthSlider.transform.localScale = new Vector3(health / maxHealth * -0.25f, myHealthSlider.transform.localScale.y, myHealthSlider.transform.localScale.z);
    }

    /// <summary>
    /// Gate for Update; set by the game manager and cleared by Stop.
    /// </summary>
    public bool isEnabled;
    private BoxCollider2D boxCollider2D;
    private GameObject additionalStuff;
}
