/*
 * Flies this object from one transform to another over 0.3 seconds. It then swaps the bullet
 * visual for the explosion visual and destroys the object 0.3 seconds later.
 */
using UnityEngine;
using System.Collections;

public class Bullet : MonoBehaviour {
	public GameObject bullet;  
	public GameObject explo; 
	
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void bulletFly(Transform from, Transform to) {
		
		transform.position = from.position;
		TweenPosition.Begin(gameObject, 0.3f, to.position);
		bullet.SetActive (true);  
		Renderer br = bullet.GetComponent<Renderer> ();  
		if(br == null) {
			br = bullet.GetComponentInChildren<Renderer>();
		}
		// Queue 4000 draws after Unity's opaque and transparent queues, keeping the effect above
		// them.
		br.material.renderQueue = 4000;
		StartCoroutine (Explo ());  
	}
	
	public IEnumerator Explo() {  
		yield return new WaitForSeconds(0.3f);
		bullet.SetActive (false);  
		explo.SetActive (true);  
		
		Renderer er = explo.GetComponent<Renderer> ();  
		if(er == null) {
			er = explo.GetComponentInChildren<Renderer>();
		}
		er.material.renderQueue = 4000;  
		DestroyObject(gameObject, 0.3f);  
	}  
}
