/*
 * Holds the round's target. Its Start draws two to four random prefabs from objetos, spawns them
 * in a centred row and records their tags. After relogio seconds it keeps itself alive across
 * scenes and loads the play scene. Other scripts read qtditens, tags, sprite and relogio through
 * managiar.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Mannager : MonoBehaviour
{
    private static Mannager _managiar;
    private bool usado;

    public int qtditens;
    public List<GameObject> objetos;
    public List<string> tags;
    private List<GameObject> itensobjetivo;
    public SpriteRenderer sprite;

    public int relogio;


    #region Singleton

    /// <summary>
    /// Returns the cached instance, looking it up in the scene the first time and whenever the
    /// cached one is gone.
    /// </summary>
    public static Mannager managiar
    {
        get
        {
            if (_managiar == null)
            {
                _managiar = FindObjectOfType<Mannager>();
            }
            return _managiar;
        }
    }
    #endregion


    void Start()
    {
        // Integer Random.Range excludes the upper bound, so relogio is 2 or 3 seconds and qtditens
        // is 2, 3 or 4.
        relogio = Random.Range(2, 4);
        if (!usado)
        {
            qtditens = Random.Range(2, 5);
            Invoke("mudarjogo", relogio);
            itensobjetivo = new List<GameObject>();
            tags = new List<string>();
            for (int i = 0; i < qtditens; i++)
            {
                itensobjetivo.Add(objetos[Random.Range(0, objetos.Count)]);
                tags.Add(itensobjetivo[i].tag);

                GameObject obj = Instantiate(itensobjetivo[i]);
                if (qtditens == 2)
                {
                    // Two items sit 2.6 apart at x -1.3 and 1.3; more items sit 2 apart, e.g. four
                    // at x -3, -1, 1 and 3.
                    obj.transform.position = new Vector3(-1.3f + 2.6f * i, 0.4f);
                }
                if (qtditens == 3)
                {
                    obj.transform.position = new Vector3(-2f + 2f * i, 0.4f);
                }
                if (qtditens == 4)
                {
                    obj.transform.position = new Vector3(-3f + 2f * i, 0.4f);
                }
                obj.transform.localRotation = Quaternion.identity;
            }
        }
        else
        {
            
            qtditens = qtditens;
            
           
        }
       

    }

    void mudarjogo()
    {
        // Keeping this object through the load lets the next scene read the same qtditens and
        // tags.
        DontDestroyOnLoad(this.gameObject);
        usado = true;
        CancelInvoke();
        Application.LoadLevel("jogoprinc");
        
      

    }

}
