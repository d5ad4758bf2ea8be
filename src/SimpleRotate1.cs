/*
 * Spins this object by speedDir degrees per second on each axis, starting six seconds after Start.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SimpleRotate1 : MonoBehaviour
{
    bool StartRotate;
    public Vector3 speedDir;
    Transform thisTrans;
    
	// Use this for initialization
	void Start ()
    {
        thisTrans = transform;

        // The coroutine only sets StartRotate after the wait, so Update rotates nothing before
        // then.
        StartCoroutine(WaitLevel(6));
    }
	
	// Update is called once per frame
	void Update ()
    {
	    if(StartRotate)
            thisTrans.Rotate(speedDir * Time.deltaTime);
	}

    IEnumerator WaitLevel(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        StartRotate = true;
    }
}
