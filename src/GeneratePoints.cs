/*
 * Spawns animals on a repeating timer. Awake resets Global.deadCount, reads selectedLevel from
 * PlayerPrefs (default 1) and, for levels 1 to 10, schedules WalkOnAtATime at once and then every
 * deerGenerateTime seconds. Each tick instantiates generateObject at a random spawn point and
 * gives its PatrolBehavior a random route plus the walk settings. It then compares
 * Global.deadCount with the level's kill target. Once the target is reached, spawning stops, and
 * Global.isSucess is set only if no object tagged "stag" remains. Ticks do nothing while
 * MainGame.isPause or AttackOnPlayer.attack is set.
 */
using UnityEngine;

public class GeneratePoints : MonoBehaviour
{
	public PatrolPoints[] patrolPoints;
	public GameObject generateObject;
	public Transform[] generatingPoints;
	public AnimationClip[] walkAnimationList;
	public AnimationClip[] runAnimationList;
	public float walkSpeed = 1;
	public float runSpeed  =2f;
	/// <summary>
	/// Seconds between spawn ticks. The first tick runs at time 0.
	/// </summary>
	float deerGenerateTime = 4; 
	
	int selectedLevel;
	
	private void Awake()
	{  
		
		// Global.deadCount is static, so it keeps the count from the previous load of this scene
		// unless zeroed here.
		Global.deadCount = 0;
		
		
		selectedLevel = PlayerPrefs.GetInt("selectedLevel",1);
		
		
		
		// Every branch starts the same 4-second loop. A selectedLevel outside 1 to 10 starts none,
		// so nothing spawns.
		if(selectedLevel == 1)
		{
			InvokeRepeating("WalkOnAtATime",0,deerGenerateTime);
			
		}
		else if(selectedLevel == 2)
		{
			print("level2");
			InvokeRepeating("WalkOnAtATime",0,deerGenerateTime);
		}
		else if(selectedLevel == 3)
		{
			print("level3");
			InvokeRepeating("WalkOnAtATime",0,deerGenerateTime);
			
			
		}
		else if(selectedLevel == 4)
		{
			print("level4");
			InvokeRepeating("WalkOnAtATime",0,deerGenerateTime);	
		}
		else if(selectedLevel == 5)
		{
			
			InvokeRepeating("WalkOnAtATime",0,deerGenerateTime);
			
		}
		else if(selectedLevel == 6)
		{
			InvokeRepeating("WalkOnAtATime",0,deerGenerateTime);
		}
		else if(selectedLevel == 7)
		{
			
			InvokeRepeating("WalkOnAtATime",0,deerGenerateTime);
			
		}
		else if(selectedLevel == 8)
		{
			
			InvokeRepeating("WalkOnAtATime",0,deerGenerateTime);
		}
		else if(selectedLevel == 9)
		{
			
			InvokeRepeating("WalkOnAtATime",0,deerGenerateTime);
			
		}
		else if(selectedLevel == 10)
		{
			
			InvokeRepeating("WalkOnAtATime",0,deerGenerateTime);
			
		}
	}
	
	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
	
	/// <summary>
	/// One route: its points array becomes a spawned PatrolBehavior's patrolPoints.
	/// </summary>
	[System.Serializable]
	public class PatrolPoints
	{
		public Transform[] points;
	}
	private void WalkOnAtATime()
	{    
		// Returning here also skips the kill-target check below, so while paused or under attack
		// neither spawning nor completion advances. The repeat timer keeps firing.
		if(MainGame.isPause || AttackOnPlayer.attack) return;
		
		
		// The integer Random.Range excludes its upper bound, so the index is 0 to Length-1. An
		// empty generatingPoints or patrolPoints array makes the indexing throw.
		GameObject animationObj = 
			(GameObject)Instantiate(generateObject,generatingPoints[Random.Range(0,generatingPoints.Length)].transform.position,
			                                      Quaternion.identity);
		PatrolBehavior PB = animationObj.GetComponent<PatrolBehavior>();
		PB.patrolPoints = patrolPoints[Random.Range(0,patrolPoints.Length)].points;
		
		PB.patrolWalkAnimationList = walkAnimationList;
		PB.patrolWalkSpeed = walkSpeed;
			
		
		
		GameObject []tempObj = GameObject.FindGameObjectsWithTag("stag");
		
		// Kill targets are 2 for levels 1 and 8, 20 for level 10 and 1 for the rest. For example,
		// on level 1 the loop is cancelled on the first tick where deadCount is at least 2. The
		// win is set here only if tempObj is empty at that moment; otherwise it is left to
		// MainGame's per-frame check.
		if(selectedLevel == 1)
		{
			if(Global.deadCount >= 2)
			{
				CancelInvoke("WalkOnAtATime");
				
				print("cleared level");
				
				
				
				if(tempObj.Length == 0)
				{
					Global.isSucess = true;
					print("won");
				}
			}
		}
		else if(selectedLevel == 2)
		{
			if(Global.deadCount >= 1)
			{
				CancelInvoke("WalkOnAtATime");
				
				if(tempObj.Length == 0)
				{
					Global.isSucess = true;
					print("won");
				}
			}
			
		}
		else if(selectedLevel == 3)
		{
			if(Global.deadCount >= 1)
			{
				CancelInvoke("WalkOnAtATime");
				
				if(tempObj.Length == 0)
				{
					Global.isSucess = true;
					print("won");
				}
			}
		}
		else if(selectedLevel == 9)
		{
			if(Global.deadCount >= 1)
			{
				CancelInvoke("WalkOnAtATime");
				
				if(tempObj.Length == 0)
				{
					Global.isSucess = true;
					print("won");
				}	
			}
		}
		else if(selectedLevel == 5)
		{
			if(Global.deadCount >= 1)
			{
				CancelInvoke("WalkOnAtATime");
				
				if(tempObj.Length == 0)
				{
					Global.isSucess = true;
					print("won");
				}
			}
			
		}
		else if(selectedLevel == 6)
		{
			if(Global.deadCount >= 1)
			{
				CancelInvoke("WalkOnAtATime");
				
				if(tempObj.Length == 0)
				{
					Global.isSucess = true;
					print("won");
				}
				
				
				
			}
		}
		else if(selectedLevel == 7)
		{
			if(Global.deadCount >= 1)
			{
				CancelInvoke("WalkOnAtATime");
				
				if(tempObj.Length == 0)
				{
					Global.isSucess = true;
					print("won");
				}
				
				
				
			}
			
		}
		else if(selectedLevel == 8)
		{
			if(Global.deadCount >= 2)
			{
				CancelInvoke("WalkOnAtATime");
				
				if(tempObj.Length == 0)
				{
					Global.isSucess = true;
					print("won");
				}		
			}
		}
		else if(selectedLevel == 4)
		{
			if(Global.deadCount >= 1)
			{
				CancelInvoke("WalkOnAtATime");
				
				if(tempObj.Length == 0)
				{
					Global.isSucess = true;
					print("won");
				}
			}
			
		}
		else if(selectedLevel == 10)
		{
			if(Global.deadCount >= 20)
			{
				CancelInvoke("WalkOnAtATime");
				
				if(tempObj.Length == 0)
				{
					Global.isSucess = true;
					print("won");
				}
			}
			
		}
	}
	
	/// <summary>
	/// Spawns like WalkOnAtATime but with no pause or target checks. It picks run or walk settings
	/// with equal odds, because Random.Range(0,2) returns 0 or 1.
	/// </summary>
	private void WalkAndRun()
	{
		GameObject animationObj =
			(GameObject)Instantiate(generateObject,generatingPoints[Random.Range(0,generatingPoints.Length)].transform.position,
			                        Quaternion.identity);
		PatrolBehavior PB = animationObj.GetComponent<PatrolBehavior>();
		PB.patrolPoints = patrolPoints[Random.Range(0,patrolPoints.Length)].points;
		
		if(Random.Range(0,2) == 1)
		{
			PB.patrolWalkAnimationList = runAnimationList;
			PB.patrolWalkSpeed = runSpeed;
		}
		else
		{
			PB.patrolWalkAnimationList = walkAnimationList;
			PB.patrolWalkSpeed = walkSpeed;
			
		}
		
		GameObject []tempObj = GameObject.FindGameObjectsWithTag("stag");
		
		// With 9 or more "stag" objects present, the schedule is replaced: the next call comes 13
		// seconds later and then every 15 seconds. Nothing here restores a shorter interval.
		if(tempObj.Length >= 9)
		{
			CancelInvoke("WalkAndRun");
			InvokeRepeating("WalkAndRun",13,15);
		}
		
	}
}
