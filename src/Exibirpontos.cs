/*
 * Rebuilds, every frame, a five-line list of the top scores stored under the PlayerPrefs keys "1"
 * to "5" and writes it to this object's Text.
 */
using UnityEngine;
using UnityEngine.UI;

public class Exibirpontos : MonoBehaviour {
       public string a;
       public string b;
       public string c;
       public string d;
       public string e;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
            a = ("1ª - "+PlayerPrefs.GetInt("1"));
        b = ("2ª - " + PlayerPrefs.GetInt("2"));
        c = ("3ª - " + PlayerPrefs.GetInt("3"));
        d = ("4ª - " + PlayerPrefs.GetInt("4"));
        e = ("5ª - " + PlayerPrefs.GetInt("5"));
        // A key that was never set reads as 0.
        GetComponent<Text>().text = string.Empty+a+"\n"+b+"\n"+c+"\n"+d+"\n"+e;
    }
}
