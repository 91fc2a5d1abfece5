using UnityEngine;

/// <summary>
/// A deer attacks once it comes within attackDistance of the player.
/// </summary>
public class AttackOnPlayer : MonoBehaviour
{
	public static bool attack;
	public float attackDistance = 3;
	Transform player;

	void Start ()
	{
		player = GameObject.Find("Player").transform;
	}

	void Update ()
	{
		if(Vector3.Distance(transform.position, player.position) < attackDistance) attack = true;
	}
}
