/*
 * Waits 3.5 seconds after Start, then moves the object along its own y axis by SpeedDown units per
 * second every frame; the default −10 moves it down.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;

public class Enemy_Death_Ef : MonoBehaviour 
{
	private bool Downing;
	public float SpeedDown = -10;

	void Start ()
	{
		StartCoroutine("WaitDown");
	}
	
	void Update () 
	{
        if (Downing)
        {
            transform.Translate(0 , SpeedDown * Time.deltaTime , 0);
        }
	}

    IEnumerator WaitDown()
    {
        yield return new WaitForSeconds(3.5f);

        Downing = true;
    }
}
