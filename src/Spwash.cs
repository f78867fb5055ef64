/*
 * Turns on three splash particle emitters for 0.4 seconds when a 2D trigger is entered, but only
 * if the object found by tag Bucket1 now has the tag Stunner. The emitters start switched off. On
 * each qualifying entry, emission is switched on and a coroutine switches it off again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Spwash : MonoBehaviour
{
	public Transform splash1;
	public Transform splash2;
	public Transform splash3;
	GameObject knight;

    void Awake()
    {
		// Looked up once by its starting tag. Later code checks this same object's current tag, so
		// the reference still works after its tag changes.
		knight = GameObject.FindGameObjectWithTag("Bucket1");
    }

    // Start is called before the first frame update
    void Start()
    {
		splash1.GetComponent<ParticleSystem>().enableEmission = false;
		splash2.GetComponent<ParticleSystem>().enableEmission = false;
		splash3.GetComponent<ParticleSystem>().enableEmission = false;

	}

    // Update is called once per frame
    void Update()
    {
        
    }
    void OnTriggerEnter2D()
    {
		if (knight.tag == "Stunner")
		{


        splash1.GetComponent<ParticleSystem>().enableEmission = true;
		splash2.GetComponent<ParticleSystem>().enableEmission = true;
		splash3.GetComponent<ParticleSystem>().enableEmission = true;

			// Overlapping entries each start a coroutine. For example, with entries at 0 s and 0.3
			// s, emission still stops at 0.4 s.
			StartCoroutine(noSplash());
		}


	}
	public IEnumerator noSplash()
	{
		yield return new WaitForSeconds(0.4f);
		splash1.GetComponent<ParticleSystem>().enableEmission = false;
		splash2.GetComponent<ParticleSystem>().enableEmission = false;
		splash3.GetComponent<ParticleSystem>().enableEmission = false;
	}
}
