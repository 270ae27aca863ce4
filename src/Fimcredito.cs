using UnityEngine;

/// <summary>
/// Loads the menu scene once cronometro reaches cronometrof seconds.
/// </summary>
public class Fimcredito : MonoBehaviour
{
    public GameObject acabou;
    public float cronometrof;
    public float cronometro;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Carries on from any value set in the inspector, so a non-zero start shortens the wait.
        cronometro += Time.deltaTime;
        if(cronometro >= cronometrof)
        {
            acabou.SetActive(false);
            Application.LoadLevel("menu");
        }
    }
}
