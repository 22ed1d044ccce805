/*
 * Holds an inspector-set coin key name and amount; Start and Update do nothing.
 */
using UnityEngine;
public class addMoneyInput : MonoBehaviour {	
	public string coinName = "coin"; 
	public int coinAddCount = 1000;
	void Start () {
		
	}
	void Update () {
		
	}
}
