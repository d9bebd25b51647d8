using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PoolObj : MonoBehaviour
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
	private Transform playerPos;

	[HeaderAttribute("Objs")]
	public GameObject impactObjects;
	public GameObject impactTargets;
	public GameObject indicator;

	[HeaderAttribute("List")]
	public List<GameObject> inGame;

	public List<GameObject> poolImpactObjects;
	public List<GameObject> poolImpactTargets;
	public List<GameObject> poolIndicators;

	[HeaderAttribute("Materials of Indicator")]
	public List<Material> cash;
	public List<Material> exp;

	// Start is called before the first frame update
	void Start()
	{
		levelManager.poolObj = this;
		playerPos = levelManager.playerStats.transform;
	}


	public void ImpactObjects(Vector3 _pos, Quaternion _rot)
	{
		if (poolImpactObjects.Count == 0)
		{
			GameObject _obj = Instantiate(impactObjects, _pos, _rot);
			inGame.Add(_obj);

			StartCoroutine(PoolImpObjects(2f, _obj)); //Cargue la Coroutine con 2s y el objeto a desactivar
		}
		else
		{
			GameObject _obj = poolImpactObjects[0];

			_obj.transform.position = _pos;
			_obj.transform.rotation = _rot;
			_obj.SetActive(true);

			inGame.Add(_obj);
			poolImpactObjects.Remove(_obj);

			StartCoroutine(PoolImpObjects(2f, _obj)); //Cargue la Coroutine con 2s y el objeto a desactivar
		}
	}
	private IEnumerator PoolImpObjects(float _time, GameObject _obj)
	{
		yield return new WaitForSeconds(_time);//tiempo de espera
		poolImpactObjects.Add(_obj);
		inGame.Remove(_obj);
		_obj.SetActive(false);
	}

	public void ImpactTargets(Vector3 _pos, Quaternion _rot)
	{
		if (poolImpactTargets.Count == 0)
		{
			GameObject _obj = Instantiate(impactTargets, _pos, _rot);
			inGame.Add(_obj);

			StartCoroutine(PoolImpTargets(2f, _obj)); //Cargue la Coroutine con 2s y el objeto a desactivar
		}
		else
		{
			GameObject _obj = poolImpactTargets[0];

			_obj.transform.position = _pos;
			_obj.transform.rotation = _rot;
			_obj.SetActive(true);

			inGame.Add(_obj);
			poolImpactTargets.Remove(_obj);

			StartCoroutine(PoolImpTargets(2f, _obj)); //Cargue la Coroutine con 2s y el objeto a desactivar
		}
	}
	private IEnumerator PoolImpTargets(float _time, GameObject _obj)
	{
		yield return new WaitForSeconds(_time);//tiempo de espera
		poolImpactTargets.Add(_obj);
		inGame.Remove(_obj);
		_obj.SetActive(false);
	}

	public void IndicatorExp(Transform _pos, int _var)
	{
		if (poolIndicators.Count == 0)
		{
			GameObject _obj = Instantiate(indicator, _pos.position + RandonPos(), _pos.rotation);
			_obj.transform.LookAt(playerPos.position);
			_obj.SetActive(true);
			_obj.GetComponent<Animator>().SetBool("Create", true);
			_obj.GetComponentInChildren<MeshRenderer>().material = exp[_var];
			inGame.Add(_obj);

			StartCoroutine(PoolIndicatorExp(2f, _obj)); //Cargue la Coroutine con 2s y el objeto a desactivar
		}
		else
		{
			GameObject _obj = poolIndicators[0];

			_obj.transform.position = _pos.position + RandonPos();
			_obj.transform.LookAt(playerPos.position);
			_obj.SetActive(true);
			_obj.GetComponent<Animator>().SetBool("Create", true);
			_obj.GetComponentInChildren<MeshRenderer>().material = exp[_var];

			inGame.Add(_obj);
			poolIndicators.Remove(_obj);

			StartCoroutine(PoolIndicatorExp(2f, _obj)); //Cargue la Coroutine con 2s y el objeto a desactivar
		}
	}
	private IEnumerator PoolIndicatorExp(float _time, GameObject _obj)
	{
		yield return new WaitForSeconds(_time);//tiempo de espera
		poolIndicators.Add(_obj);
		inGame.Remove(_obj);
		_obj.SetActive(false);
		_obj.GetComponent<Animator>().SetBool("Create", false);
	}

	public void IndicatorCash(Transform _pos, int _var)
	{
		if (poolIndicators.Count == 0)
		{
			GameObject _obj = Instantiate(indicator, _pos.position + RandonPos(), _pos.rotation);
			_obj.transform.LookAt(playerPos.position);
			_obj.SetActive(true);
			_obj.GetComponent<Animator>().SetBool("Create", true);
			_obj.GetComponentInChildren<MeshRenderer>().material = cash[_var];
			inGame.Add(_obj);

			StartCoroutine(PoolIndicatorExp(2f, _obj)); //Cargue la Coroutine con 2s y el objeto a desactivar
		}
		else
		{
			GameObject _obj = poolIndicators[0];

			_obj.transform.position = _pos.position + RandonPos();
			_obj.transform.LookAt(playerPos.position);
			_obj.SetActive(true);
			_obj.GetComponent<Animator>().SetBool("Create", true);
			_obj.GetComponentInChildren<MeshRenderer>().material = cash[_var];

			inGame.Add(_obj);
			poolIndicators.Remove(_obj);

			StartCoroutine(PoolIndicatorExp(2f, _obj)); //Cargue la Coroutine con 2s y el objeto a desactivar
		}
	}
	private IEnumerator PoolIndicatorCash(float _time, GameObject _obj)
	{
		yield return new WaitForSeconds(_time);//tiempo de espera
		poolIndicators.Add(_obj);
		inGame.Remove(_obj);
		_obj.SetActive(false);
		_obj.GetComponent<Animator>().SetBool("Create", false);
	}

	private Vector3 RandonPos()
    {
		float randonX = Random.Range(-1f, 1f);
		float randonY = Random.Range(0f, 1.2f);
		float randonZ = Random.Range(-0.5f, 0.5f);

		Vector3 summatory = new Vector3(randonX, randonY, randonZ);

		return summatory;
    }
}
