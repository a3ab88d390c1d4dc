using UnityEngine;

/// <summary>
/// Moves itself ahead by a fixed step each time it falls behind the generation point and drops a
/// random cloud from one of the pools there.
/// </summary>
public class CloudGenerator : MonoBehaviour //CloudGenerator: gerar nuvens no background
{

    public Transform generationPoint;
    private int cloudSelector; //Escolher nuvens

    public ObjectPooling[] theObjectPools; //Criar nuvens através do ObjectPooling

    //Distância entre as nuvens no mapa
    private float distanceBetween = 15;

    void Start()
    {
    }

    void Update()
    {
        //Se a nuvem chegar à ponta do generation point, o script cria uma nova
        if (transform.position.x < generationPoint.position.x)
        {
            // Random.Range with int bounds excludes the upper value, so every pool index can be
            // picked.
            cloudSelector = Random.Range(0, theObjectPools.Length);

            //Manter a mesma altura de geração de cada nuvem
            transform.position = new Vector3(transform.position.x + distanceBetween, transform.position.y, transform.position.z);

            GameObject cloud = theObjectPools[cloudSelector].GetPooledObject();
            cloud.transform.position = transform.position;
            cloud.transform.rotation = transform.rotation;
            cloud.SetActive(true);
        }
    }
}
