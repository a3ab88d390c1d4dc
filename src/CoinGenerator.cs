using UnityEngine;

/// <summary>
/// Places a fixed five-coin arc around a start point given by the caller.
/// </summary>
public class CoinGenerator : MonoBehaviour //CoinGenerator: gerar moedas nas plataformas
{

    public ObjectPooling coinPool; //Ir buscar as moedas criadas na classe ObjectPooling
    public float distanceBetweenCoins; //Distância entre moedas

    //Gerar as moedas a partir da coordenada em que o script foi chamado por PlatformGenerator
    public void SpawnCoins(Vector3 startPosition)
    {
            //Em cima no meio
            GameObject coin1 = coinPool.GetPooledObject();
            // Pattern: centre and the two outermost coins 3.5 above start, the inner pair 1.5
            // above. Example: spacing 1 → x offsets -2,-1,0,1,2.
            coin1.transform.position = new Vector3(startPosition.x, startPosition.y + 3.5f, startPosition.z);
            coin1.SetActive(true);

            //Em baixo à esquerda
            GameObject coin2 = coinPool.GetPooledObject();
            coin2.transform.position = new Vector3(startPosition.x - distanceBetweenCoins, startPosition.y + 1.5f, startPosition.z);
            coin2.SetActive(true);

            //Em baixo à direita
            GameObject coin3 = coinPool.GetPooledObject();
            coin3.transform.position = new Vector3(startPosition.x + distanceBetweenCoins, startPosition.y + 1.5f, startPosition.z);
            coin3.SetActive(true);

            //Mais à direita
            GameObject coin4 = coinPool.GetPooledObject();
            coin4.transform.position = new Vector3(startPosition.x + distanceBetweenCoins * 2, startPosition.y + 3.5f, startPosition.z);
            coin4.SetActive(true);

            //Mais à esquerda
            GameObject coin5 = coinPool.GetPooledObject();
            coin5.transform.position = new Vector3(startPosition.x - distanceBetweenCoins * 2, startPosition.y + 3.5f, startPosition.z);
            coin5.SetActive(true);
    }
}
