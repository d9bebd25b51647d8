using UnityEngine;

public class CameraController : MonoBehaviour
{
	public Transform cam;
	public float rangeSelect;//le daremos el alcance que tendra nuestro action del suelo
	public int selectedPointOfView;

	void Update()
	{
		if (LevelManager.levelManager.stateGame != LevelManager.TypeState.Ingame)
		{
			return;
		}
		PlayerInteraction(rangeSelect);

		int prePointView = selectedPointOfView;
		if (Input.GetKeyDown(KeyCode.Alpha5))
		{
			if (selectedPointOfView >= transform.childCount - 1)
			{
				selectedPointOfView = 0;
			}
			else
			{
				selectedPointOfView++;
			}
		}
		if(prePointView != selectedPointOfView)
		{
			SelectPoint();
		}
	}

	void SelectPoint() //Este metodo activar√° el punto de vista especificado en el indice
	{
		int i = 0;
		foreach (Transform point in transform)//transform es una referencia al padre
		{
			if (i == selectedPointOfView)
			{
				cam.transform.position = point.position;
				cam.transform.rotation = point.rotation;
			}
			i++;
		}

	}

	void PlayerInteraction(float _range)
	{
		RaycastHit hit;
		if (Physics.Raycast(cam.position, cam.forward, out hit, _range))
		{
			Debug.DrawRay(cam.position, cam.forward * _range, Color.green);
			if (Input.GetKeyDown(KeyCode.F))
			{
				OpenPanel panel = hit.transform.GetComponent<OpenPanel>();
				if (panel)
				{
					panel.Panel();
				}
			}
		}
		else
		{
			Debug.DrawRay(cam.position, cam.forward * _range, Color.red);
		}
	}
}
