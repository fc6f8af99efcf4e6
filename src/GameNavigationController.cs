using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A stack of panels. A push makes a new instance of that state's prefab, so each visit runs the
/// panel's Start afresh; a pop destroys the top one. The game opens on the main menu.
/// </summary>
public class GameNavigationController : Singleton<GameNavigationController> {

	public enum GameState {
		MainMenu,
		SelectionScene,
		DressUp,
		FinalScene,
		WatchVideoPopUp,
		Store,
		PrivacyPolicy,
		RateUsPanel,
		DailyBonusPopup,
		CongratzPopup,
		StoreCongratzPopup,
		TryLaterVideoPopup
	}

	/// <summary>
	/// One prefab for each GameState, in the enum's order.
	/// </summary>
	public GameObject[] panelPrefabs;

	private Stack<GameState> states = new Stack<GameState> ();
	private Stack<GameObject> panels = new Stack<GameObject> ();

	void Start () {
		PushPanel (GameState.MainMenu);
	}

	public void PushPanel (GameState state)
	{
		states.Push (state);
		panels.Push (Instantiate (panelPrefabs [(int)state]));
	}

	public void PopMenu ()
	{
		states.Pop ();
		Destroy (panels.Pop ());
	}

	public void PopMenuToState (GameState state)
	{
		while (states.Peek () != state) {
			PopMenu ();
		}
	}
}
