using UnityEngine;

/// <summary>
/// The helicopter: hit points from the armour level, damage from enemy bullets and rockets, coin
/// pickups, and game over when the hit points run out. Needs a trigger collider and a
/// non-static Rigidbody2D so the bullets and coins reach it.
/// </summary>
public class Helicopter_PlayerController : MonoSingleton<Helicopter_PlayerController>
{
    /// <summary>
    /// Highest levels the hangar buys; 10 matches the drones check in Helicopter_UIManager.
    /// </summary>
    public int maxUpgradedArmorLvl = 10;
    public int maxUpgradedGunLvl = 10;
    public int maxUpgradedDronesLvl = 10;

    public bool Dead { get; private set; }

    private int hp;

    /// <summary>
    /// Readies the helicopter for a run: alive, with the hit points of the saved armour level
    /// shown in HUD row 0.
    /// </summary>
    public void SetUp()
    {
        Dead = false;
        // 每级装甲 100 点血
        hp = PlayerPrefs.GetInt("armorLvl", 1) * 100;
        Helicopter_UIManager.Instance.SetPlayerHP(hp);
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (Dead)
        {
            return;
        }
        if (collision.tag == "EBullet" || collision.tag == "ERocket")
        {
            // 被子弹击中：扣血，血量为 0 时结算
            collision.gameObject.SetActive(false);
            hp = Mathf.Max(hp - collision.GetComponent<Helicopter_BulletMove>().damage, 0);
            Helicopter_SoundManager.Instance.takeDamage.Play();
            Helicopter_UIManager.Instance.SetPlayerHP(hp);
            if (hp == 0)
            {
                Dead = true;
                Helicopter_HGameController.Instance.helicopteCanTouch = false;
                Helicopter_SoundManager.Instance.playerExplode.Play();
                Helicopter_UIManager.Instance.GameOver();
            }
        }
        else if (collision.GetComponent<Helicopter_Coin>() != null)
        {
            // 捡金币
            collision.gameObject.SetActive(false);
            Helicopter_HGameController.Instance.Coin++;
            Helicopter_SoundManager.Instance.getCoin.Play();
        }
    }
}
