/*
 * Spawns one enemy at each child of generalSpawn every timeSpawn seconds, reusing the first pooled
 * enemy before instantiating a new one. When an enemy is disabled (EnemyStats does so at zero
 * health), it comes back through PoolEnemy, so inGame and poolEnemy pass the same objects back and
 * forth. UpgradeManager sets the plus and material fields, and EnemyStats reads them when paying
 * out a kill.
 */
using System.Collections.Generic;
using UnityEngine;

public class EnemyManager : MonoBehaviour
{
	#region Vars
	private LevelManager _manager;
	public LevelManager levelManager
	{
		get
		{
			if (!_manager)
			{
				_manager = LevelManager.levelManager;
			}
			return _manager;
		}
	}
	#endregion
	public GameObject enemy;

	public float timeSpawn = 3f;
	private float nextTimeSpawn;
	public Transform generalSpawn;

	public List<GameObject> inGame;   //Guarda los enemigos que estan en juego
	public List<GameObject> poolEnemy;// Guarda los enemigos que estan agenos al juego
	public int plusCash;
	public int plusExp;
	public int materialCash;
	public int materialExp;

	void Start() 
	{
		levelManager.enemyManager = this;
	}

	void Update()
	{
		// nextTimeSpawn starts at 0, so the first frame spawns a wave at once.
		nextTimeSpawn -= Time.deltaTime;
		if (nextTimeSpawn <= 0f)
		{
			nextTimeSpawn = timeSpawn;
			foreach (Transform point in generalSpawn.transform)//transform es una referencia al padre
			{
				SpawnEnemy(point);
			}
		}
	}
	public void SpawnEnemy(Transform _pos)
	{
		if (poolEnemy.Count == 0)
		{
			GameObject _obj = Instantiate(enemy, _pos.position, _pos.rotation);
			
			_obj.GetComponent<EnemyStats>().enemyManager = this;
			_obj.GetComponent<EnemyMotor>().playerPos = levelManager.playerStats.transform;
			
			inGame.Add(_obj);
		}
        else
        {
			GameObject _obj = poolEnemy[0];

			_obj.transform.position = _pos.position;
			_obj.transform.rotation = _pos.rotation;
			_obj.SetActive(true);

			inGame.Add(_obj);
			poolEnemy.Remove(_obj);
		}
	}

	public void PoolEnemy(GameObject _obj)
	{
		
		poolEnemy.Add(_obj);
		inGame.Remove(_obj);
	}
}
