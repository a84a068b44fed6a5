/*
 * Finds every ConsumableTierManager, makes one ScoreboardDisplay per bot from the prefab under
 * this object, then loads the CrownManager.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using SirenTools;

public class Scoreboard : MonoBehaviour {

	public CrownManager crownManager;
	public int maxDisplays;
	public GameObject displayPrefab;
	ConsumableTierManager[] bots;

	internal void Load(){
		bots = FindObjectsOfType<ConsumableTierManager>();

		GenerateDisplays( );

		// This call must come after GenerateDisplays, because CrownManager.Load searches for the
		// ScoreboardDisplay objects made there.
		crownManager.Load( );
	}

	List<Text> displays = new List<Text>();

	void GenerateDisplays(){
		for(int i = 0; i < bots.Length; i++){
			displays.Add(NewDisplay(i));
		}
	}

	Text NewDisplay(int index){
		GameObject display = Instantiate(displayPrefab);
		display.transform.parent = transform;
		display.transform.localScale = Vector3.one;
		// Only the starting spot, since ScoreboardDisplay.Update moves each row every frame.
		Vector2 position = new Vector2(-160, -128 * (index + 1));
		display.transform.localPosition = position;
		display.GetComponent<ScoreboardDisplay>( ).InitializeAsBot(bots[index]);
		return display.GetComponentInChildren<Text>();
	}
}
