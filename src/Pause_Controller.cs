/*
 * Picks a pause-menu action from the pressed plank's material name: resume, load the Main scene,
 * open the options page, or quit. A name that matches no case does nothing.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Pause_Controller : MonoBehaviour {
	
	private Pause_Menu pause;
	public GameObject options_page;
	private void Activate(Material mat)
	{
		//All this presses are based off the musical symbol the respectove plank houses
		pause = GameObject.FindGameObjectWithTag("Pause_Manager").GetComponent<Pause_Menu>();
		switch(mat.name){
		case "Pause_Menu_Mat_Plank1":
			pause.Resume();
			break;
		case "Pause_Menu_Mat_Plank2":
			SceneManager.LoadScene("Main");
			break;
		case "Pause_Menu_Mat_Plank3":
			print(mat.name);
			options_page.SetActive(true);
			// Hides this menu so only the options page stays visible.
			gameObject.SetActive(false);
			break;
		case "Pause_Menu_Mat_Plank4":
			print(mat.name);
			Application.Quit();
			break;
		}
	}		
}
