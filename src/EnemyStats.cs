using UnityEngine;

public class EnemyStats : MonoBehaviour
{
	[SerializeField]// con esto nos aseguramos de que esta variable opodra ser accedida desde elpropio script pero no desde otro
	private float _maxHealth = 100f;
	private float _currentHealth;
	public int cashAndExpBase = 5; //Cuanto da como base
	[HideInInspector]
	public EnemyManager enemyManager;

	void OnEnable()
	{
		_currentHealth = _maxHealth;
	}

	public void TakeDamage(float amount)
	{
		_currentHealth -= amount;
		if (_currentHealth <= 0)
		{
			enemyManager.levelManager.poolObj.IndicatorCash(transform, enemyManager.materialCash); //Se activa el indicador de cash
			enemyManager.levelManager.poolObj.IndicatorExp(transform, enemyManager.materialExp); //Se activa el indicadorde exp

			enemyManager.levelManager.playerStats.ExpMody(cashAndExpBase + enemyManager.plusExp);//Se da la exp al jugador
			enemyManager.levelManager.playerStats.CashMody(cashAndExpBase + enemyManager.plusCash);//Y el dinero
			
			gameObject.SetActive(false);//Ya falta desactivar al enemigo
		}
	}

	void OnDisable()// esto se aegura que este enemigo vuelva a la pool de enemigos
	{
		enemyManager.PoolEnemy(gameObject);
	}
}
