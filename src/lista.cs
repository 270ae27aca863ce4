/*
 * Spawns four random picks from six assigned prefabs in a row at start and keeps the spawned
 * copies in randomizar.
 */
using System.Collections.Generic;
using UnityEngine;

public class lista : MonoBehaviour
{
    public GameObject objeto;
    public GameObject objeto1;
    public GameObject objeto2;
    public GameObject objeto3;
    public GameObject objeto4;
    public GameObject objeto5;

    public List<GameObject> oferendas;
    public List<GameObject> randomizar;

    // Use this for initialization
    void Start()
    {
        randomizar = new List<GameObject>();
        oferendas = new List<GameObject>();
        oferendas.Add(objeto);
        oferendas.Add(objeto1);
        oferendas.Add(objeto2);
        oferendas.Add(objeto3);
        oferendas.Add(objeto4);
        oferendas.Add(objeto5);


        // Integer Random.Range excludes the upper bound, so any index from 0 to 5 can be drawn,
        // with repeats.
        for (int i = 0; i < 4; i++)
        {
            GameObject obj = Instantiate(oferendas[Random.Range(0, oferendas.Count)]);
            randomizar.Add(obj);
            // x = 0.5 - 2i gives 0.5, -1.5, -3.5 and -5.5, placed right to left.
            obj.transform.localPosition = new Vector3( (0.5f - i * 2), 0f);
            obj.transform.localRotation = Quaternion.identity;
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
