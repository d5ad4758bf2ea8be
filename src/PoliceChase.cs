/*
 * Drives a NavMeshAgent on this object to chase whichever of five tracked cars ConstantClass flags
 * as stolen. Each frame, for every flagged car, it measures that car's distance to PoliceCar.
 * Within 400 units the agent is sent after the car at speed 10. Within 15 units the level is
 * marked failed and busted, the agent is stopped and that car's stolen flag is cleared, which ends
 * the chase for it. Checks run C1 to C5 in order, so when several flagged cars are in range, the
 * last one checked sets the destination for that frame.
 */
using UnityEngine;

public class PoliceChase : MonoBehaviour
{
    public GameObject PoliceCar;
    /// <summary>
    /// Fetched in Start and used every Update, so this object must carry a NavMeshAgent and Start
    /// must have run before any stolen flag matters.
    /// </summary>
    NavMeshAgent agent;
    public Transform C1;
    public Transform C2;
    public Transform C3;
    public Transform C4;
    public Transform C5;

    /// <summary>
    /// Each flagged car overwrites this in Update, so after a frame it holds only the distance for
    /// the last car checked.
    /// </summary>
    float Distancee=1;

	// Use this for initialization
	void Start ()
    {
        agent = GetComponent<NavMeshAgent>();

        Debug.Log(Distancee);
	}
	
	// Update is called once per frame
	void Update ()
    {
		
        if(ConstantClass.C1Stolen)
        {
            Distancee = Vector3.Distance(C1.position, PoliceCar.transform.position);
          
            Debug.Log(Distancee);
            // Beyond 400 units the agent gets no new destination and keeps whatever path it
            // already had.
            if(Distancee <=400)
            {
                agent.SetDestination(C1.position);
                agent.speed = 10;
                
                    // Example: at 12 units both tests pass, so the destination is set and the
                    // level fails in the same frame.
                    if (Distancee <=15)
                    {
                        ConstantClass.isLevelFailed = true;
                        ConstantClass.isLevelFailedBusted = true;
                        agent.Stop();
                        // Clearing the flag keeps this block from running again next frame, so the
                        // fail flags are set once per catch.
                        ConstantClass.C1Stolen = false;
                    }
                
                   
            }
            
            
        }

        if (ConstantClass.C2Stolen)
        {
            Debug.Log("-------------------------------------------------");
            Distancee = Vector3.Distance(C2.position, PoliceCar.transform.position);

            Debug.Log(Distancee);
            if (Distancee <= 400)
            {
                agent.SetDestination(C2.position);
                agent.speed = 10;
                
                    if (Distancee <=15)
                    {
                        ConstantClass.isLevelFailed = true;
                        ConstantClass.isLevelFailedBusted = true;
                        agent.Stop();
                        ConstantClass.C2Stolen = false;
                    }
      
            }


        }

        if (ConstantClass.C3Stolen)
        {
            Distancee = Vector3.Distance(C3.position, PoliceCar.transform.position);

            Debug.Log(Distancee);
            if (Distancee <= 400)
            {
                agent.SetDestination(C3.position);
                agent.speed = 10;
                
                    if (Distancee <=15)
                    {
                        ConstantClass.isLevelFailed = true;
                        ConstantClass.isLevelFailedBusted = true;
                        agent.Stop();
                        ConstantClass.C3Stolen = false;
                    }
                
            }


        }

        if (ConstantClass.C4Stolen)
        {
            Distancee = Vector3.Distance(C4.position, PoliceCar.transform.position);

            Debug.Log(Distancee);
            if (Distancee <= 400)
            {
                agent.SetDestination(C4.position);
                agent.speed = 10;
                
                    if (Distancee <=15)
                    {
                        ConstantClass.isLevelFailed = true;
                        ConstantClass.isLevelFailedBusted = true;
                        agent.Stop();
                        ConstantClass.C4Stolen = false;
                    }
                   
            }


        }

        if (ConstantClass.C5Stolen)
        {
            Distancee = Vector3.Distance(C5.position, PoliceCar.transform.position);

            Debug.Log(Distancee);
            if (Distancee <= 400)
            {
                agent.SetDestination(C5.position);
                agent.speed = 10;
                
                    if (Distancee <=15)
                    {
                        ConstantClass.isLevelFailed = true;
                        ConstantClass.isLevelFailedBusted = true;
                        agent.Stop();
                        ConstantClass.C5Stolen = false;
                    }
                
            }


        }
    }
}
