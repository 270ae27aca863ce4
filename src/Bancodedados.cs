using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Sets up the score table on first run, then waits for a lost round to store the score and open
/// the HighScore scene.
/// </summary>
public class Bancodedados : MonoBehaviour {
    Text texto;
    public static bool conditionloser;
    public string[] lista;
   
    

    // Use this for initialization
    void Start () {
        lista = new string[5];
        PlayerPrefs.GetInt("0");
        PlayerPrefs.GetInt("1");
        PlayerPrefs.GetInt("2");
        PlayerPrefs.GetInt("3");
        PlayerPrefs.GetInt("4");
        PlayerPrefs.GetInt("5");
        // Key "0" marks the table as initialised; while it reads 0 all five slots are reset to 0.
        if (PlayerPrefs.GetInt("0") == 0)
        {
            PlayerPrefs.SetInt("0", 1);
            PlayerPrefs.SetInt("1", 0);
            PlayerPrefs.SetInt("2", 0);
            PlayerPrefs.SetInt("3", 0);
            PlayerPrefs.SetInt("4", 0);
            PlayerPrefs.SetInt("5", 0);
            
        }

        PlayerPrefs.GetString("Hs");
        texto = GetComponent<Text>();
        PlayerPrefs.SetString("Hs", texto.text);

   
    }

    /// <summary>
    /// Puts the score into the first slot it beats and moves each lower score down one slot, the
    /// fifth falling off. Example: table 50,40,30 and score 45 gives 50,45,40,30. Then the run's
    /// score starts again at 0.
    /// </summary>
    void Encerrar()
    {

        
        var novo = loop.pontos;
        if (PlayerPrefs.GetInt("1") < novo)
        {
            var antigo = PlayerPrefs.GetInt("1");
            PlayerPrefs.SetInt("1", novo);
            novo = antigo;
        }

        if(PlayerPrefs.GetInt("2") < novo)
        {
            var antigo = PlayerPrefs.GetInt("2");
            PlayerPrefs.SetInt("2", novo);
            novo = antigo;
        }

        if(PlayerPrefs.GetInt("3") < novo)
        {
            var antigo = PlayerPrefs.GetInt("3");
            PlayerPrefs.SetInt("3", novo);
            novo = antigo;
        }

        if(PlayerPrefs.GetInt("4") < novo)
        {
            var antigo = PlayerPrefs.GetInt("4");
            PlayerPrefs.SetInt("4", novo);
            novo = antigo;
        }

        if (PlayerPrefs.GetInt("5") < novo)
        {
            PlayerPrefs.SetInt("5", novo);
        }

        // Saves to disk before the scene change so the HighScore scene reads the new values.
        PlayerPrefs.Save();
        loop.pontos = 0;
        Application.LoadLevel("HighScore");
    }
    
    	

    // Update is called once per frame
    void Update () {
        
        // The flag is cleared before Encerrar so a single loss saves the score once.
        if (conditionloser)
        {
            conditionloser = false;
            Encerrar();

        }
        // Keeps this object alive across scene loads so it still sees the flag that objetos sets
        // in a later scene.
        DontDestroyOnLoad(this.gameObject);

    }
}
