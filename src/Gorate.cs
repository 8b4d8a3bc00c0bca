/*
 * Opens two external store pages in the browser through Application.OpenURL.
 */
using UnityEngine;

public class Gorate : MonoBehaviour {

	public void Goe () {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.examplestudio.memorygame");
	}

    public void GoMoreGame()
    {
        Application.OpenURL("https://play.google.com/store/apps/dev?id=0000000000000000000");
    }
}
