/*
 * Drives one animal. While calm, it walks a loop of waypoints, each held for a frame count, and
 * plays an idle clip from a cycle when it arrives. A gunshot makes it alert. An alive, alerted
 * animal flees to an escape point, or, in aggressive mode, chases the player and attacks within 10
 * units. It reports these states to other code by writing "0" or "1" into shared GUIText objects.
 */
using UnityEngine;
[System.Serializable()]
public class animalAnimations: MonoBehaviour{
	
	public GUIText hitControlKey;
	public GUIText firedBullet;
	public GameObject gunObject;
	
	private int movetimeset;
	
	public AnimationClip walkAninmation;
	public AnimationClip runAninmation;
	public AnimationClip attacked;

	public AnimationClip[] animSeq;
	public GameObject[] animRotateAndMove;
	public int[] momentTiming;
	
	/// <summary>
	/// Both indices start at -1, so the first advance selects element 0.
	/// </summary>
	private int animIndex = -1;
	private int moveIndex = -1;
	
	public bool charnotDead = true;		// true = alive - false = dead
	public bool charnotAlert = true;
	
	private bool movingTrue = true;
	
	public float walkSpeed = 3;

	public float rotateSpeed = 1;
	
	private Vector3 targetPosition;

	
	private Vector3 velocity = Vector3.zero;

	private Quaternion rotation;
	
	public GameObject characterEscape;

	public GameObject playerObj;


	public bool aggressiveMode;

	private float distance;

	public GUIText aggresivemode;

	public bool dualmode;

	private bool dualClone;

	public GUIText HitControlTextDual;

	public GUIText countController;

	private int animalsLeft;

	public bool multialertControl = true;

	public bool dualControlAlert;

	public virtual void Start(){
		animation.CrossFade(walkAninmation.name);
		
		
		playerObj = GameObject.Find("Player").gameObject;
		
		if(dualmode == true){
			
			HitControlTextDual = GameObject.Find("HitControlTextDual").guiText;
			
			countController = GameObject.Find("counter").guiText;
		}
		
		// dualClone lets the dual counter be decremented once per death; it is cleared as soon as
		// that happens.
		dualClone = dualmode;
		
		if(dualmode == true)
			multialertControl = false;
		
		// dualControlAlert overrides the dualmode default and turns gunshot alerts back on.
		if(dualControlAlert == true)
			multialertControl = true;
		
	}
	
	public virtual void Update() {	
	
		// The countdown is in frames, so real waypoint time depends on frame rate.
		movetimeset = movetimeset - 1;

		if(gunObject.GetComponent<Gun>().shotFired == true && multialertControl == true){
			charnotAlert = false;
			// Clearing shotFired consumes the shot, so the flag is not seen again on later frames.
			gunObject.GetComponent<Gun>().shotFired = false;
		}
		
		if(charnotDead == false && dualClone == true){
			
			//dualCode controller
			HitControlTextDual.guiText.text = "1";
			dualClone = false;
			
			// The counter text must hold an integer, since int.Parse throws otherwise; "5" becomes
			// "4".
			animalsLeft = int.Parse(countController.guiText.text);
			animalsLeft = animalsLeft - 1;
			
			countController.guiText.text = animalsLeft + "";
			
		}else if(dualClone == true){
			
			
			HitControlTextDual.guiText.text = "0";
			
		}
	    	 if (charnotAlert == false){
	    	 
			 if(charnotDead == true){
			 firedBullet.guiText.text = "1";
			 
			 
			 distance = Vector3.Distance(transform.position, playerObj.transform.position);
				
			 // distance is only refreshed while alive, so the branches below reuse its last value
			 // after death.
			 if(distance <= 10 && aggressiveMode == true){
			 	
			 			animation.CrossFade(attacked.name);
			 			walkSpeed = 0;
			 			
			 aggresivemode.guiText.text = "1";
			 }else{
			 animation.CrossFade(runAninmation.name);
			}
			
			}else{
			 if (hitControlKey.guiText.text == "0"){
			 hitControlKey.guiText.text = "1";
			}
		 }
	    	 // Non-aggressive animals flee at speed 10. Aggressive ones chase the player at 10
	    	 // while at least 10 units away.
	    	 if (aggressiveMode == false){
	    	 	targetPosition.x = characterEscape.transform.position.x;
	    	 	targetPosition.y = characterEscape.transform.position.y;
	    	 	targetPosition.z = characterEscape.transform.position.z;
	    	 	walkSpeed = 10;
	    	 	
	    	 	}else if(distance >= 10 && aggressiveMode == true){
	    	 	targetPosition.x = playerObj.transform.position.x;
		    	 targetPosition.y = playerObj.transform.position.y;
		    	 targetPosition.z = playerObj.transform.position.z;
		    	 walkSpeed = 10;
	    	 	
	    	 	}	
		}


		// Patrolling happens only when alive and calm. Waypoints cycle, and momentTiming is read
		// at the same index, so it needs at least as many entries as animRotateAndMove.
		if(movetimeset <= 0 && charnotDead == true && charnotAlert == true){
			   
			    if(moveIndex < animRotateAndMove.Length - 1){
			    	moveIndex = moveIndex + 1;
			    }else{
			    	moveIndex = 0;
			    }
			      
			    movetimeset = momentTiming[moveIndex];
				    
				targetPosition.x = animRotateAndMove[moveIndex].transform.position.x;
			    targetPosition.y = animRotateAndMove[moveIndex].transform.position.y;
			    targetPosition.z = animRotateAndMove[moveIndex].transform.position.z;

		    }
         
            if(charnotDead == true){
             
            
		        // Copying the current height keeps movement on the horizontal plane.
		        targetPosition.y = transform.position.y;
		    
		    	// velocity is carried between frames by ref. The smooth time is 0.3 seconds and
		    	// the speed is capped at walkSpeed.
		    	transform.position = Vector3.SmoothDamp(transform.position, targetPosition, ref velocity, 0.3f, walkSpeed);
		    	
		    	  // Arrival is judged by truncated x and z, so 4.9 and 4.1 count as equal.
			if((int)targetPosition.x != (int)transform.position.x || (int)targetPosition.z != (int)transform.position.z){
				 
				   
				rotation = Quaternion.LookRotation(targetPosition - transform.position);
		    	// rotateSpeed caps the turn in degrees per frame.
		    	transform.rotation = Quaternion.RotateTowards(transform.rotation, rotation, rotateSpeed);	
		    	
			     // The walk clip is crossfaded only when the animal changes from idle to moving,
			     // not on every frame.
			     if (movingTrue == false){
		    		
			        animation.CrossFade(walkAninmation.name);
		    	    movingTrue = true;
		    	   }
			}else{
			   // On arrival, the next clip in animSeq plays once, wrapping to the first after the
			   // last.
			   if(movingTrue == true){		
			        if(animIndex < animSeq.Length - 1){
			    	  
			    	  animIndex = animIndex + 1;
			      
			         }else{
			    	   animIndex = 0;
			          }
			    	
			  
                animation.CrossFade(animSeq[animIndex].name);           
		        movingTrue = false;
			  }
		    }
		    
	    }
	}
}
