using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds the run's score. It is static, so it outlasts scene loads and is read by Bancodedados.
/// </summary>
public class loop : MonoBehaviour
{
    public static int pontos;
    
    // Use this for initialization
    void Start()
    {
        

    }
    
    // Update is called once per frame
    void Update()
    {
        GetComponent<Text>().text = string.Empty + pontos;
    }
}
