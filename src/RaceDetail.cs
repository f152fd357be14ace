/*
 * Runs a race-settings menu with a track preview. Arrow keys or Next/Prev step a clamped index
 * through the tracks array, showing only the selected track. Lap and opponent counters follow the
 * same limits as the car menu. Clicking the play texture stores laps, opponents and race type in
 * PlayerPrefs and loads levelToLoad.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class RaceDetail : UnityEngine.MonoBehaviour
{
	public GUITexture PlayGameBtn; //for playgamebutton>text

	public InputField lapField;
	public InputField opponentField;
	public Toggle circuit;
	public GameObject[] tracks;

	private int trackIndex;
	private int index;
	
	private int laps = 3;
	private int opponents = 3;
	
	public string levelToLoad = "Race"; // Level to load
	

	void Start()
	{
		Time.timeScale = 1;
	}
	void Update()
	{
		SwitchTracks();
		// The input fields are rewritten from the counters every frame, so they only display them.
		lapField.text=laps.ToString();
		opponentField.text=opponents.ToString();
		if (Input.GetMouseButtonDown(0))																								
		{
			
			if(PlayGameBtn.HitTest(Input.mousePosition))
			{
				StartCoroutine(Load());
				BeginRace();
			}
		}
		
	}
	
	void SwitchTracks()
	{
		if (Input.GetKeyDown(KeyCode.LeftArrow))
			Prev();
		
		if (Input.GetKeyDown(KeyCode.RightArrow))
			Next();
	}
	
	
	
	public void AddLap()
	{
		laps++;
	}
	public void MinusLap()
	{
		if(laps>1)
		{
			laps--;
		}
	}
	
	public void AddOpponent()
	{
		if(opponents<5)
		{
			opponents++;
		}
	}
	public void MinusOpponent()
	{
		if(opponents>0)
		{
			opponents--;
		}
	}
	
	public void Next()
	{
		trackIndex++;
		// The index is capped at 3, so only the first four tracks can be reached this way.
		if(trackIndex>3)
		{
			trackIndex=3;
		}
		// Every track is hidden first, so only the one at trackIndex stays visible.
		for(int i =0;i<tracks.Length;i++)
		{
			tracks[i].SetActive(false);
		}
		tracks[trackIndex].SetActive(true);
	}
	public void Prev()
	{
		trackIndex--;
		// Stepping back from index 1 or 0 stops at 0.
		if(trackIndex<=0)
		{
			trackIndex=0;
		}
		for(int i =0;i<tracks.Length;i++)
		{
			tracks[i].SetActive(false);
		}
		tracks[trackIndex].SetActive(true);
	}
	public void BeginRace()																						
	{
		// No track choice is stored; only laps, opponents and race type are saved.
		PlayerPrefs.SetInt("Laps", laps);
		PlayerPrefs.SetInt("Opponents", opponents);
		if (circuit.isOn)
		{
			PlayerPrefs.SetInt("RaceType", 1);
		}
		else
		{
			PlayerPrefs.SetInt("RaceType", 2);
		}
		Application.LoadLevel(levelToLoad);
	}
	
	IEnumerator Load() {
		Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.DontShow);
		Handheld.StartActivityIndicator();
		yield return new WaitForSeconds(0);
	}
	
	
	void OnGUI()
	{
		
		// A clear background colour hides the backgrounds of GUI controls drawn after this point.
		GUI.backgroundColor = Color.clear;
		
		
	}
}
