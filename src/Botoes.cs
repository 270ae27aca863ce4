using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Button handler that loads the scene whose name the button passes in.
/// </summary>
public class Botoes : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {    
    }

    #region buttons
    /// <summary>
    /// cena is the scene name and must be listed in the build settings.
    /// </summary>
    public void OnClick(string cena)
  {
        
        Application.LoadLevel(cena);
        
    
  }
    #endregion


    


}
