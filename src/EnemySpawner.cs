using UnityEngine;


/// <summary>
/// Spawns three enemies of one randomly chosen type around a start point, and persists the
/// defeated-enemy count.
/// </summary>
public class EnemySpawner : MonoBehaviour //EnemySpawner: dar spawn aos inimigos
{

    public ObjectPooling[] enemyPool; //Guardar inimigos na pool

    public float distanceBetweenEnemies; //Distância entre os inimigos
    private int enemySelector; //Escolher inimigos

    //Contar o número de inimigos derrotados para os objetivos
    public int contaInimigos;

    public void Start()
    {
        //Enviar o valor de inimigos mortos total para a classe Achievements
        if (PlayerPrefs.HasKey("InimigosTotal"))
        {
            // Shares the "InimigosTotal" key with Achievements, so both keep a copy and whichever
            // writes last in a frame sets the stored value.
            contaInimigos = PlayerPrefs.GetInt("InimigosTotal");
        }
    }

    public void Update()
    {
        //Se for num caso de o jogador morrer, as aparições de inimigos não ser as mesmas
        enemySelector = Random.Range(0, enemyPool.Length);
        PlayerPrefs.SetInt("InimigosTotal", contaInimigos);
    }

    public void SpawnEnemies(Vector3 startPosition)
    {
        
            //Em cima no meio
            GameObject enemies1 = enemyPool[enemySelector].GetPooledObject();
            // Same offsets as the coin arc without the outer pair: centre 3.5 up, sides 1.5 up at
            // ±distanceBetweenEnemies.
            enemies1.transform.position = new Vector3(startPosition.x, startPosition.y + 3.5f, startPosition.z);
            enemies1.SetActive(true);

            //Em baixo à esquerda
            GameObject enemies2 = enemyPool[enemySelector].GetPooledObject();
            enemies2.transform.position = new Vector3(startPosition.x - distanceBetweenEnemies, startPosition.y + 1.5f, startPosition.z);
            enemies2.SetActive(true);

            //Em baixo à direita
            GameObject enemies3 = enemyPool[enemySelector].GetPooledObject();
            enemies3.transform.position = new Vector3(startPosition.x + distanceBetweenEnemies, startPosition.y + 1.5f, startPosition.z);
            enemies3.SetActive(true);  
    }
}
