using UnityEngine;

/// <summary>
/// The player: Aim turns it, Move walks it on the ground, Jump lifts it and gravity brings it back.
/// </summary>
public class FPSController : MonoBehaviour
{
	public float speed = 5;
	public float jumpSpeed = 5;
	public float gravity = 20;
	public float maxPitch = 80;
	float yaw, pitch, ground, fall;

	void Start ()
	{
		ground = transform.position.y;
	}

	public void Aim(Vector2 turn)
	{
		yaw += turn.x;
		pitch = Mathf.Clamp(pitch + turn.y, -maxPitch, maxPitch);
		transform.rotation = Quaternion.Euler(pitch, yaw, 0);
	}

	public void Move(Vector3 direction)
	{
		transform.position += Quaternion.Euler(0, yaw, 0) * direction * (speed * Time.deltaTime);
	}

	public void Jump(bool pressed)
	{
		Vector3 position = transform.position;
		if(pressed && position.y <= ground) fall = jumpSpeed;
		fall -= gravity * Time.deltaTime;
		position.y = Mathf.Max(ground, position.y + fall * Time.deltaTime);
		if(position.y == ground) fall = 0;
		transform.position = position;
	}
}
