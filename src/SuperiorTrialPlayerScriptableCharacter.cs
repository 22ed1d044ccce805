using UnityEngine;

/// <summary>
/// 角色对象
/// </summary>
[CreateAssetMenu(menuName = "Character")]
public class SuperiorTrialPlayerScriptableCharacter : ScriptableObject
{
    /// <summary>
    /// 移动
    /// </summary>
    [Header("Movement")]
    public float maxSpeedX;
    public float maxSpeedY;
    
    /// <summary>
    /// 道具
    /// </summary>
    [Header("Powerups")]
    public float healthRegenRate;
    /// <summary>
    /// This multiplies bulletDamage for every bullet this character fires.
    /// </summary>
    public float bulletDamageAmplifier;
    /// <summary>
    /// This multiplies fireRate; values below 1 shorten the interval between shots.
    /// </summary>
    public float cooldownReductor;

    /// <summary>
    /// 护盾
    /// </summary>
    [Header("ShieldPosition")]
    public float shieldPositionX;
    public float shieldPositionY;

    /// <summary>
    /// 碰撞
    /// </summary>
    [Header("Collider")]
    public float offsetX;
    public float offsetY;
    public float sizeX;
    /// <summary>
    /// Box collider size in local units, applied directly to the BoxCollider2D.
    /// </summary>
    public float sizeY;

    /// <summary>
    /// 射击点
    /// </summary>
    [Header("FirePoint")]
    public float firePointX;
    public float firePointY;

    /// <summary>
    /// 杂项
    /// </summary>
    [Header("Misc")]
    public Sprite avatar;
    public GameObject bulletPrefab;

    /// <summary>
    /// 角色属性
    /// </summary>
    [Header("CharacterStats")]
    public float maxHealth;
    public float speed;
    public float bulletSpeed;
    public float bulletDamage;
    /// <summary>
    /// Seconds that must pass between shots, before cooldownReductor is applied.
    /// </summary>
    public float fireRate;  // 射击间隔

    /// <summary>
    /// 血条位置
    /// </summary>
    [Header("HealthBarPosition")]
    public float healthBarPositionY;    // 血条高度
    /// <summary>
    /// An optional prefab spawned as a child of the character. It may be left empty.
    /// </summary>
    public GameObject additionalStuff;
}
