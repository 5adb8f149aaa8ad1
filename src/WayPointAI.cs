/*
 * Moves a character through ten scene waypoints and then attacks a barrier. Start finds Waypoint1
 * to Waypoint10 and Barrier1 by name. Each Update steers toward the current waypoint until a
 * trigger tagged waypoint advances the index; past the last waypoint, the character hits the
 * barrier every CoolDown seconds.
 */
using UnityEngine;

public class WayPointAI : MonoBehaviour {

   public Transform[] WayPoints = new Transform[10];
   public int CurrwayPoint;
   public float AttackTimer;
   public float CoolDown;
   private float Rotationspeed = 6.0f;
   public float accelerate =1.0f;
   public GameObject Avatar;
   public GameObject barrier;
   public BarrierHealth BH;

    void Start () {
	
		Avatar.animation.Play("ground_to_stand_1-84");
		accelerate=0.0f;
	
		WayPoints[0] = GameObject.Find("Waypoint1").transform;
		WayPoints[1] = GameObject.Find("Waypoint2").transform;
		WayPoints[2] = GameObject.Find("Waypoint3").transform;
		WayPoints[3] = GameObject.Find("Waypoint4").transform;
		WayPoints[4] = GameObject.Find("Waypoint5").transform;
		WayPoints[5] = GameObject.Find("Waypoint6").transform;
		WayPoints[6] = GameObject.Find("Waypoint7").transform;
		WayPoints[7] = GameObject.Find("Waypoint8").transform;
		WayPoints[8] = GameObject.Find("Waypoint9").transform;
		WayPoints[9] = GameObject.Find("Waypoint10").transform;
		
		CoolDown = 3.0f;
		
		barrier = GameObject.Find("Barrier1");
	}
	
	void Update () {
		
		// The timer counts down and is clamped at 0, so the exact zero test below fires once per
		// cooldown; with CoolDown 3, an attack lands every 3 seconds.
		if(AttackTimer >0)
		{
			AttackTimer -= Time.deltaTime;
		}
		
		if(AttackTimer<0)
		{ 
			AttackTimer = 0;
		}
		if(CurrwayPoint >= WayPoints.Length)
		{
		  if(AttackTimer == 0)
		    {
			   Attack();	
		       AttackTimer = CoolDown;
	        }
		   return;
		}
		
		walk();
	}
	
	void Attack()
	{
		if(barrier)
		 {
			Avatar.animation.Play("standing_attack_1-30");
			BH = (BarrierHealth)barrier.GetComponent("BarrierHealth");
			if(BH.CurrHealth > 0)
			 {
				BH.StartBlinking = true; 
				BH.AdjustCurrHealth(-10);
			}
	     }
	}
	
	void walk()
	{
		Quaternion targetRotation = Quaternion.LookRotation(WayPoints[CurrwayPoint].position - transform.position);
       
        transform.rotation = Quaternion.Slerp(transform.rotation, targetRotation, 
		                                      Time.deltaTime * Rotationspeed);
    
        Vector3 relativeDirection = WayPoints[CurrwayPoint].position - transform.position;
        // Speed is scaled by the cosine between facing and target direction: full speed when
        // facing the target, a stall at 90 degrees off, and backing up while still turned away.
        float forwardPart = Vector3.Dot(relativeDirection.normalized, transform.forward);
    
        float modifiedSpeed = accelerate* forwardPart;
    
        transform.Translate(0, 0, Time.deltaTime* modifiedSpeed);
		
        Avatar.animation.PlayQueued("walk_1-40");
        // accelerate starts at 0. While the stand-up clip plays it is 0.5 with a kinematic body;
        // once walking, it is 1 with physics on.
        if(Avatar.animation.IsPlaying("ground_to_stand_1-84"))
        {
          accelerate = 0.5f;
		  rigidbody.isKinematic = true;
        }
		
		if(Avatar.animation.IsPlaying("walk_1-40"))
        {
          accelerate = 1.0f;
		  rigidbody.isKinematic = false;
        }
	}
	
	void OnTriggerEnter(Collider other){
	 
		 if(other.collider.tag == "waypoint")
		  {
		    CurrwayPoint++;
		  }
	}
	
	void OnDestroy()
	{
		if(barrier)
		{
			BH = (BarrierHealth)barrier.GetComponent("BarrierHealth");
			if(BH.StartBlinking)
			{
				BH.StartBlinking = false;
			}
		}
	}
}
