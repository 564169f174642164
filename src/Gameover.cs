using UnityEngine;

public class Gameover : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnTriggerEnter(Collider other) {
        if(other.gameObject.tag=="track")
        Debug.Log("GameOver2");
   }
	
	
	void OnCollisionEnter(Collision theCollision) {
        if(theCollision.collider.name=="track") {
        Debug.Log("GameOver1");
   }}
}
