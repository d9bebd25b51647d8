using System.Collections;
using UnityEngine;

public class Gun : MonoBehaviour
{
	public Transform pointView;
	public Animator ani;
	public WeaponManager weaponManager;


	//Metodo de disparo
	[HeaderAttribute("Atributos")]
	public ModeShoot mode;
	public int amountShoot = 1;
	public float damage = 10f;
	public float range = 100f;
	public float fireRate = 15f;
	public float impactForce = 90f;
	[Range(0.01f, 0.1f)]
	public float dispercion = 0.01f;
	private float nextTimeToFire;

	//Metodo de recargade del arma
	public int maxAmmo = 10;
	private bool isReloading;
	public float reloadTime = 2f;
	private int currentAmmo;

	public enum ModeShoot
    {
		auto,
		manual
    }
	
	#region vars
	private Vector3 VecDispercion
    {
		get
        {
			float randonX = Random.Range(-1f, 1f);
			float randonY = Random.Range(-1f, 1f);
			float randonZ = Random.Range(-dispercion, dispercion);

			Vector3 vecRight = transform.right * randonX;
			Vector3 vecUp = transform.up * randonY;

			Vector3 summatoryVecNoFormated = vecRight + vecUp;
			Vector3 summatoryVec = summatoryVecNoFormated.normalized * randonZ;
			return pointView.forward + summatoryVec;

		}
    }
	#endregion
	void Start()
	{
		currentAmmo = maxAmmo;

    }

	void OnEnable() //activa los valores que estan en esta funcionp ara ellos, basicamente, cuando se active el arma no estara puesto el objeto reloading y bool de isReloading
	{
		ani.SetBool("Reloading", false);
		isReloading = false;
	}

	void Update()
	{
		weaponManager.GunBullets(maxAmmo, currentAmmo);

		transform.rotation = weaponManager.weaponHolder.transform.rotation;

		transform.position = weaponManager.weaponHolder.transform.position + weaponManager.weaponHolder.transform.forward * 1.2f + weaponManager.weaponHolder.transform.up * -0.3f + 
						     weaponManager.weaponHolder.transform.right * 0.6f;//esto haace que el arma este en posicion guia con la otra

		if (LevelManager.levelManager.stateGame != LevelManager.TypeState.Ingame)
		{
			return;
		}

		if (isReloading)
		{
			return;
		}

		if (currentAmmo <= 0 || Input.GetKeyDown(KeyCode.R))//de hecho esto va dentro de los controles de level manager
		{
			StartCoroutine(Reload());
			return;
		}


		if (Shooting())//Recien aqui debe empezar a dispararrrrr
		{
			nextTimeToFire = Time.time + 1 / fireRate;
			currentAmmo--;
			for (int i = 0; i < amountShoot; i++)
			{
				if(i == 1)
                {
					Shoot(transform.forward);
				}
                else
                {
					Shoot(VecDispercion);
				}
				
			}
		}
	}

	bool Shooting()// si el jugador presiona fire1 y ya ejecuto el tiempo para que pueda disparar y sacarse al mounstro
	{
		if(mode == ModeShoot.auto)
        {
			return Input.GetButton("Fire1") && Time.time >= nextTimeToFire;
		}
        else
        {
			return Input.GetButtonDown("Fire1");
		}
	}

	IEnumerator Reload()
	{
		isReloading = true;
		ani.SetBool("Reloading", true);

		yield return new WaitForSeconds(reloadTime);

		ani.SetBool("Reloading", false);
		currentAmmo = maxAmmo;
		isReloading = false;
	}

	void Shoot(Vector3 guide)
	{
		RaycastHit hit;//Esto guarda la info del raycast de la balea en el momento que lo disparamos
		if (Physics.Raycast(pointView.position, guide, out hit, range)) // es Physics.raycast porque asi evitamo mosque de igual forma no registre los objetos que tiene rigidbody, e igual a distancia range; pointview puntoo de vista de la camara y forward es adelante*- el rayo #out hit# se guardan los datos
		{
			EnemyStats target = hit.transform.GetComponent<EnemyStats>();
			if(target)
            {
				target.TakeDamage(damage);
			}


			if(hit.transform.tag == "Enemy")
            {
				weaponManager.levelManager.poolObj.ImpactTargets(hit.point, Quaternion.LookRotation(hit.normal)); //En este punto y con rotacioon con respecto a la normal
			}
            else
            {
				weaponManager.levelManager.poolObj.ImpactObjects(hit.point, Quaternion.LookRotation(hit.normal)); //En este punto y con rotacioon con respecto a la normal
			}

			if (hit.rigidbody != null)// añado impuslo a las balas apartamente claro
			{
				hit.rigidbody.AddForce(-hit.normal * impactForce);
			}
		}
	}
}
