using UnityEngine;

public class TrafficMovement : MonoBehaviour
{

    public GameObject Source;
    public Transform[] target;

    bool setDest;
    int j;

    // Use this for initialization
    void Start ()
    {
        
        j = Random.Range(0, target.Length);
        Source.transform.position = target[j].transform.position;


    }
	
	// Update is called once per frame
	void Update ()
    {
        
    }

    void SetNewDestination()
    {
    }

}
