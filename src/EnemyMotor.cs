using UnityEngine;

[RequireComponent(typeof(Rigidbody))] // con esto nos aseguramos de que siempre se agrege al elemento que le colocamos el script de este rigido de forma automatica
public class EnemyMotor : MonoBehaviour
{
	public float speed = 10f;
	private Vector3 velocity = Vector3.zero;
	[HideInInspector]
	public Transform playerPos;

	private Rigidbody rb;

	void Start()
	{
		rb = GetComponent<Rigidbody>(); //En el start se guarda una referencia a nuestro rigidbody
	}

	void Update()
	{
		velocity = (playerPos.position - transform.position);
		transform.LookAt(playerPos.position);
	}

	void FixedUpdate() //es mejor para el movimiento de rigidbodys
	{
		
		if (velocity != Vector3.zero)
		{
			rb.MovePosition(rb.position + velocity.normalized * speed * Time.fixedDeltaTime);
		}
	}
}
