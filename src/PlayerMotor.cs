using UnityEngine;

[RequireComponent(typeof(Rigidbody))] // igual que en EnemyMotor, el rigidbody se agrega de forma automatica
public class PlayerMotor : MonoBehaviour // aplica lo que le pasa PlayerController
{
	public Transform cam;

	private Vector3 velocity = Vector3.zero;
	private Vector3 rotation = Vector3.zero;
	private float cameraRotation = 0f;

	private Rigidbody rb;

	void Start()
	{
		rb = GetComponent<Rigidbody>(); //En el start se guarda una referencia a nuestro rigidbody
	}

	public void Move(Vector3 _velocity) //Velocidad del jugador, se guarda cada frame
	{
		velocity = _velocity;
	}

	public void Rotate(Vector3 _rotation) //Giro del jugador en Y
	{
		rotation = _rotation;
	}

	public void RotateCamera(float _cameraRotation) //Giro de la camara en X (pitch)
	{
		cameraRotation = _cameraRotation;
	}

	void FixedUpdate() //es mejor para el movimiento de rigidbodys
	{
		if (velocity != Vector3.zero)
		{
			rb.MovePosition(rb.position + velocity * Time.fixedDeltaTime);
		}
		rb.MoveRotation(rb.rotation * Quaternion.Euler(rotation));
		cam.localRotation = cam.localRotation * Quaternion.Euler(-cameraRotation, 0, 0); //mouse arriba mira arriba
	}
}
