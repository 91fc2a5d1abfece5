using UnityEngine;

/// <summary>
/// A deer walks its patrol points in turn, facing its way, and holds still while paused or attacking.
/// </summary>
public class PatrolBehavior : MonoBehaviour
{
	public Transform[] patrolPoints;
	public AnimationClip[] patrolWalkAnimationList;
	public float patrolWalkSpeed = 1;
	int nextPoint;

	void Start ()
	{
		Animation animation = GetComponent<Animation>();
		animation.clip = patrolWalkAnimationList[Random.Range(0,patrolWalkAnimationList.Length)];
		animation.Play();
	}

	void Update ()
	{
		if(MainGame.isPause || AttackOnPlayer.attack) return;

		Vector3 target = patrolPoints[nextPoint].position;
		Vector3 way = target - transform.position;
		transform.rotation = Quaternion.Euler(0, Mathf.Atan2(way.x, way.z) * Mathf.Rad2Deg, 0);
		transform.position = Vector3.MoveTowards(transform.position, target, patrolWalkSpeed * Time.deltaTime);
		if(Vector3.Distance(transform.position, target) == 0)
		{
			nextPoint = (nextPoint + 1) % patrolPoints.Length;
		}
	}
}
