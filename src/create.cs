/*
 * Spawns tunnel segments along z ahead of the object tagged player. Start lays
 * floor(createDistInStart/holeLenght) random segments from z 0; FixedUpdate adds one each time the
 * player passes nextSpawnZ. During a coin window it spawns holeCoin, otherwise holeBullet if one
 * is due, otherwise a random holeObj, the last two rolled to a random whole-degree angle about z.
 * Coin windows open every coinTimeCD seconds jittered by up to a third, and waitCoinTime closes
 * each after coinTime seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class create : MonoBehaviour {
	public float holeLenght = 15f;
	public GameObject[] holeObj;
	public GameObject holeCoin;
	public float coinTime = 4f;
	public float coinTimeCD = 14f;
	public GameObject holeBullet;
	public float createDistInStart;
	private bool coinTimeDO = false;

	public float bulletCD;
	private float timeTempBullet;
	private bool bulletDO = false;

	private float timeTemp;
	private Transform player;
	private float nextSpawnZ;
	void Start () {
		float times = Mathf.Floor(createDistInStart/holeLenght);
		for(int i = 0 ; i < times; i++)
		{
			Instantiate(holeObj[Random.Range(0,holeObj.Length)] , new Vector3(0,0,i*holeLenght) , Quaternion.identity);
		}
		player = GameObject.FindGameObjectWithTag("player").transform;
		nextSpawnZ = holeLenght;
		timeTemp = Time.time +coinTimeCD;
		timeTempBullet = Time.time +bulletCD;
	}

	void FixedUpdate () {
		if(Time.time > timeTemp){
			coinTimeDO = true;
			StartCoroutine(waitCoinTime());
			// With coinTimeCD 14 the next window opens between about 9.3 and 18.7 seconds later.
			timeTemp = Time.time +coinTimeCD+Random.Range(-coinTimeCD/3,coinTimeCD/3);
		}
		if(player.position.z > nextSpawnZ){
			// Places the segment ahead by the start distance, snapped to the grid: with length 15
			// and createDistInStart 100, floor(85/15)*15 is 75, so a player at z 31 gives
			// floor(106/15)*15 = 105.
			float posZ = Mathf.Floor(((player.position.z)+Mathf.Floor((createDistInStart - holeLenght)/holeLenght)*holeLenght)/holeLenght)*holeLenght;
			if(coinTimeDO)
				GameObject.Instantiate(holeCoin, new Vector3(0,0,posZ),Quaternion.identity).transform.SetParent(this.transform);
			else if(bulletDO)
			{
				GameObject t = GameObject.Instantiate(holeBullet, new Vector3(0,0,posZ),Quaternion.identity);
				t.transform.SetParent(this.transform);
				t.transform.eulerAngles += new Vector3(0,0,Random.Range(0,360));
				bulletDO = false;
			}
			else
			{
				GameObject t = Instantiate(holeObj[Random.Range(0,holeObj.Length)] , new Vector3(0,0,posZ) , Quaternion.identity);
				t.transform.SetParent(this.transform);
				t.transform.eulerAngles += new Vector3(0,0,Random.Range(0,360));
			}
			// The next multiple of holeLenght above the player: z 31 with length 15 gives
			// floor(46/15)*15 = 45.
			nextSpawnZ = Mathf.Floor((player.position.z+holeLenght)/holeLenght)*holeLenght;
		}
		if(Time.time > timeTempBullet){
			// bulletDO stays set until a non-coin spawn uses it, so a due bullet segment waits out
			// a coin window.
			bulletDO = true;
			timeTempBullet = Time.time +bulletCD+Random.Range(-bulletCD/3,bulletCD/3);
		}
	}
	IEnumerator waitCoinTime()
	{
		yield return new WaitForSeconds(coinTime);
		coinTimeDO = false;
	}
}
