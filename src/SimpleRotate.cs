/*
 * Spins its object by speedDir degrees per second on each axis, but only after the coroutine
 * started in Start has waited six seconds.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SimpleRotate : MonoBehaviour {
	
	private bool StartRotate=false;
	public Vector3 speedDir;
	Transform thisTrans;

	// Use this for initialization
	void Start () {
		thisTrans = this.transform;
		
		StartCoroutine(WaitLevel(6));
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		
		if(StartRotate)
			thisTrans.Rotate(speedDir*Time.deltaTime);
		
	}
	
	IEnumerator WaitLevel(float waitTime)
	{
		yield return new WaitForSeconds(waitTime);
		StartRotate=true;
	}

	
}
