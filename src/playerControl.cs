/*
 * Drives the player craft: it flies forward, speeds up in steps, rolls while A or D is held, fires
 * paired bullets while Space is held, and reacts by trigger to obstacles, coins and ammo pickups.
 * begin must run first, since it looks up the game manager, sound player and fire points that
 * firing and pickups use. Hitting an obstacle sets a flag that halts Update and later hands over
 * to the game manager.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class playerControl : MonoBehaviour
{
    public float speed;
    public float speedRotate;
    public float fireCD;

    /// <summary>
    /// Starting ammo; begin copies it into bulletCountTemp, which firing and pickups change.
    /// </summary>
    [HideInInspector]
    public int bulletCount;
    int bulletCountTemp;

    public float speedAdd;
    public float speedAddDist;
    float distTemp;

    GameObject[] firePoint = new GameObject[2];

    float smoothTime = 0.2f;

    float timeTemp;

    bool slideDO;
    bool slideLDO;
    bool slideRDO;

    int fangxiang;

    bool fireDO;

    gameManage gm;

    bool gameOverDO;

    float speedTemp;

    float speedRotateTemp;
    float velocity;

    soundResources sr;

    public void begin()
    {
        gm = GameObject.FindGameObjectWithTag("gameManage").GetComponent<gameManage>();
        sr = GameObject.FindGameObjectWithTag("gameManage").GetComponent<soundResources>();

        // Firing reads the first two objects found with this tag, so at least two must exist.
        firePoint = GameObject.FindGameObjectsWithTag("firePoint");

        bulletCountTemp = bulletCount;

        distTemp = transform.position.z + speedAddDist;
        speedTemp = speed;
    }

    void Update()
    {

        if (gameOverDO) return;

        transform.Translate(Vector3.forward * speed * Time.deltaTime);

        // Each time the craft passes distTemp, speed rises by speedAdd and the next threshold is
        // set speedAddDist ahead; the cap is checked before adding, so with speed 33 and speedAdd
        // 2 it ends at 35.
        if (transform.position.z > distTemp && speed < 34.0f)
        {
            speed += speedAdd;
            distTemp = transform.position.z + speedAddDist;
        }

        if(slideDO)
        {
            // speedRotateTemp is reset to 0 on each new slide, so the roll eases up to speedRotate
            // over roughly smoothTime; fangxiang gives the direction.
            speedRotateTemp = Mathf.SmoothDamp(speedRotateTemp, speedRotate, ref velocity, smoothTime);
            transform.Rotate(Vector3.forward * speedRotateTemp * fangxiang * Time.deltaTime);
        }

        // Fires only while Space is held, the cooldown has passed and ammo remains; fireOn puts
        // the first shot fireCD after the press.
        if(fireDO && Time.time > timeTemp && bulletCountTemp > 0)
        {
            GameObject fire1 =  Instantiate(Resources.Load("FX/fire") as GameObject, firePoint[0].transform.position, transform.rotation);
            GameObject fire2 = Instantiate(Resources.Load("FX/fire") as GameObject, firePoint[1].transform.position, transform.rotation);

            fire1.transform.SetParent(transform);
            fire2.transform.SetParent(transform);

            GameObject go1 =  Instantiate(Resources.Load("bullet") as GameObject, firePoint[0].transform.position, firePoint[0].transform.rotation);
            GameObject go2 = Instantiate(Resources.Load("bullet") as GameObject, firePoint[1].transform.position, firePoint[1].transform.rotation);

            // Bullets gain whatever speed the craft has added since begin, so with a start of 20
            // and a current 26 each bullet moves 6 faster.
            go1.GetComponent<bullet>().speed += speed - speedTemp;
            go2.GetComponent<bullet>().speed += speed - speedTemp;

            timeTemp = Time.time + fireCD;
            bulletCountTemp--;

            gm.bulletCountText.text = bulletCountTemp.ToString();

            sr.play("fire");
        }

        // A is checked before D, and releasing either key stops the roll even if the other is
        // still held.
        if (Input.GetKeyDown(KeyCode.A))
        {
            slideL();
        }
        else if(Input.GetKeyDown(KeyCode.D))
        {
            slideR();
        }
        else if(Input.GetKeyUp(KeyCode.D) || Input.GetKeyUp(KeyCode.A))
        {
            slideOff();
        }

        if (Input.GetKeyDown(KeyCode.Space))
        {
            fireOn();
        }
        else if(Input.GetKeyUp(KeyCode.Space))
        {
            fireOff();
        }
    }

    public void slideR()
    {
        // Repeated calls while already rolling right return early so the roll speed is not reset.
        if (slideRDO) return;

        fangxiang = 1;

        slideDO = true;

        slideRDO = true;
        slideLDO = false;
        speedRotateTemp = 0;
    }

    public void slideL()
    {
        if (slideLDO) return;

        fangxiang = -1;

        slideDO = true;

        slideLDO = true;
        slideRDO = false;
        speedRotateTemp = 0;
    }

    public void slideOff()
    {
        slideLDO = false;
        slideRDO = false;
        slideDO = false;
        speedRotateTemp = 0;
    }

    public void fireOn()
    {
        fireDO = true;
        timeTemp = Time.time + fireCD;
    }

    public void fireOff()
    {
        fireDO = false;
    }

    void OnTriggerEnter(Collider other)
    {
        if(other.tag == "zhangai" || other.tag == "zhangaiDestroy")
        {
            StartCoroutine(gameOver());

            transform.Find("plane").gameObject.SetActive(false);

            // The death effect is placed half a unit behind the hidden plane model.
            Instantiate(Resources.Load("FX/plane_dead") as GameObject, transform.Find("plane").position, Quaternion.identity).transform.position += new Vector3(0, 0, -0.5f) ;
        }
        else if(other.tag == "coin")
        {
            gm.coinAdd();
            Instantiate(Resources.Load("FX/get_coin") as GameObject, other.transform.position, Quaternion.identity);

            Destroy(other.gameObject);

            sr.play("coin");
        }
        else if(other.tag == "bulletObj")
        {
            // Each ammo pickup adds 50 shots and refreshes the on-screen count.
            bulletCountTemp += 50;

            gm.bulletCountText.text = bulletCountTemp.ToString();

            Instantiate(Resources.Load("FX/get_coin") as GameObject, other.transform.position, Quaternion.identity);

            Destroy(other.gameObject);

            sr.play("coin");
        }
    }

    IEnumerator gameOver()
    {
        gameOverDO = true;

        GameObject.FindGameObjectWithTag("camera").transform.Find("Main Camera").GetComponent<cameraJump>().camera_jump();

        // The game manager's game over follows the camera effect by half a second.
        yield return new WaitForSeconds(0.5f);

        gm = GameObject.FindGameObjectWithTag("gameManage").GetComponent<gameManage>();

        gm.gameOver();
    }
}
