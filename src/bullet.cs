/*
 * Moves a projectile along its local forward axis at speed units per second after jittering its
 * spawn position by up to pianli on x and y, and destroys it with a hit effect when it enters an
 * obstacle trigger.
 */
using UnityEngine;

public class bullet : MonoBehaviour {
	public float speed;
	public float pianli;
	void Start () {
		transform.position +=new Vector3(Random.Range(-pianli,pianli),Random.Range(-pianli,pianli),0f);
	}
	void Update () {
		transform.Translate(Vector3.forward*speed*Time.deltaTime);	
	}
	void OnTriggerEnter(Collider other){
		if(other.tag == "zhangaiDestroy"){
			// Objects tagged zhangaiDestroy must carry a zhangaiDestroy component, whose hit runs
			// before the effect spawns 0.5 toward negative z.
			other.GetComponent<zhangaiDestroy>().hit();
			Instantiate(Resources.Load("FX/Object_hit")as GameObject , this.transform.position,Quaternion.identity).transform.position += new Vector3(0f , 0f , -0.5f);
			Destroy(this.gameObject);
		}
		else if(other.tag == "zhangai"){
			Instantiate(Resources.Load("FX/Object_hit")as GameObject , this.transform.position,Quaternion.identity).transform.position += new Vector3(0f , 0f , -0.5f);
			Destroy(this.gameObject);
		}
	}
}
