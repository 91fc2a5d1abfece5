using UnityEngine;

/// <summary>
/// The guns: a shot along the camera's view kills the deer it hits; the zoom toggles the field of view.
/// </summary>
public class GunHanddle : MonoBehaviour
{
	public GameObject[] guns;
	public float zoomFieldOfView = 20;
	Camera cam;
	float normalFieldOfView;

	void Awake ()
	{
		cam = GetComponent<Camera>();
		normalFieldOfView = cam.fieldOfView;
	}

	public void Shoot()
	{
		RaycastHit hit;
		if(Physics.Raycast(cam.transform.position, cam.transform.forward, out hit) && hit.transform.gameObject.tag == "stag")
		{
			Global.deadCount++;
			Destroy(hit.transform.gameObject);
		}
	}

	public void Zoom()
	{
		cam.fieldOfView = cam.fieldOfView == normalFieldOfView ? zoomFieldOfView : normalFieldOfView;
	}

	public void HideAllGuns()
	{
		foreach(GameObject gun in guns) gun.SetActive(false);
	}

	public void showGuns()
	{
		foreach(GameObject gun in guns) gun.SetActive(true);
	}
}
