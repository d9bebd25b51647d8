using UnityEngine;

[RequireComponent(typeof(PlayerMotor))] // con esto nos aseguramos de que siempre se agrege al elemento que le colocamos el script
public class PlayerController : MonoBehaviour // esto sera el controls del jugador
{
	private PlayerMotor motor;
	public float speedMove;
	private float lookSensitivity;

	void Start()
	{
		motor = GetComponent<PlayerMotor>();
	}

	void Update()
	{
		//sensibilidad de mouse controlable desde optios
		lookSensitivity = LevelManager.levelManager.lookSensitivity;

		//Calcular la velocidad *movimiento del jugador*
		float _xMove = Input.GetAxisRaw("Horizontal");//flechas rigth & left || A D cofiguadas tambien en ejes de input manager del juego
		float _zMove = Input.GetAxisRaw("Vertical");//flechas foward & back || W S cofiguadas tambien en ejes de input manager del juego

		Vector3 _moveHorizontal = transform.right * _xMove;// (de hecho hacemos referencua al objeto y sus modificaciones) vector derecho multiplicado por el movimnetdo de derecha a izquierda
		Vector3 _moveVertical = transform.forward * _zMove;// (de hecho hacemos referencua al objeto y sus modificaciones) vector adelante multiplicado por el movimnetdo de adelante hacia atras

		Vector3 _velocity = (_moveHorizontal + _moveVertical).normalized * speedMove;

		//Aplicar movimeinto
		motor.Move(_velocity);

		//calcular la rotacion*camara*
		float _yRot = Input.GetAxisRaw("Mouse X");

		Vector3 _rotation = new Vector3(0, _yRot, 0) * lookSensitivity;

		//Aplicar las rotacion
		motor.Rotate(_rotation);

		//Calculo de la rotacion de nuestra camara... y sensibilidad del mouse
		float _xRot = Input.GetAxisRaw("Mouse Y") * lookSensitivity;

		//Aplicar las rotacion en X hacia nuestradcamara lo cual se le llama pitch en el archivo de player motor
		motor.RotateCamera(_xRot);
	}
}
