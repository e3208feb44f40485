using UnityEngine;
//The pause menu controler
public class Pause_Menu: MonoBehaviour {
	//Book itself
	public GameObject book, pause_menu, pause, clone, wand_location;
	//1st Part: trigger area for wand to interact with pause menu
	private BoxCollider new_pause;
	//2nd Part: copycats. These objects have the grab abilities so player can press play on them
	private OVRGrabbable copycat;
	//Part of the copucats, what the script remakes absorbs and deletes
	private GameObject pause_obj;
	//Just the music sound
	private SoundManager sound_script;
	private Vector3 book_anchor, pause_anchor;
	bool paused;

	private void Start () 
	{
		//Sets the anchor for the locations of the book and menu for future calls
		book = GameObject.Find("Book_Objects");
		book_anchor = book.transform.position;
		// The anchors are taken once at start, so the paused book sits 800 left and 400 below that
		// spot; (0,0,0) gives (-800,-400,0).
		pause_anchor = book_anchor + new Vector3(-800, -400, 0);
		sound_script = GameObject.FindWithTag("Music_System").GetComponent<SoundManager>();
	}
	void Update()
	{
		// A missing or destroyed copy is remade on the next frame.
		if (pause == null)
		{
			makeNewWand();
		}
	}
	
	//Sets Tabs for the new book position
	private void Set_Tabs()
	{
		//Runs through all lockable objects, not really useable for the current version.
		Pull_Tab_Locked[] all_locked_tabs = Resources.FindObjectsOfTypeAll(typeof(Pull_Tab_Locked)) as Pull_Tab_Locked[];
		foreach(Pull_Tab_Locked locked in all_locked_tabs)
		{
		}
		//Same for book and editor
		Move_Object_Enable_Object[] pages = Resources.FindObjectsOfTypeAll(typeof(Move_Object_Enable_Object)) as Move_Object_Enable_Object[];
		foreach(Move_Object_Enable_Object page in pages)
		{
		}
		//Same for Grabbale items such Highlighter and Camera
		Grabbable_Status[] grabbables = Resources.FindObjectsOfTypeAll(typeof(Grabbable_Status)) as Grabbable_Status[];
		foreach(Grabbable_Status grab in grabbables)
		{
		}
	}
//This starts the pausing process by moving the book and tabs around
	public void Pause()
	{
		paused = true;
		pause_menu.SetActive(paused);
		book.transform.position = pause_anchor;
		Set_Tabs();
	}
	//Reverses pause func
	public void Resume()
	{
		paused = false;
		pause_menu.SetActive(paused);
		// Resume plays the sound before the book returns to its anchor.
		sound_script.PlaySound("VR_SOUNDFX");
		book.transform.position = book_anchor;
		Set_Tabs();
	}
	//Copies the pause menu off itself
	public void makeNewWand()
	{
		// The copy is parented to wand_location, so it follows that transform.
		pause = Instantiate(clone, wand_location.transform);
	}
}
