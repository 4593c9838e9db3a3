/*
 * On the first frame GameManager reports level 1, calls ZoomInOutModifier once on the BankPin
 * object; isFirtTime keeps it from repeating.
 */
using UnityEngine;

public class LevelPins : MonoBehaviour {

	GameObject bankPin;
	GameObject mallPin;
	GameObject parkPin;
	GameObject policeStationPin;

	bool isFirtTime;

	// Use this for initialization
	void Start () {
		bankPin = GameObject.Find("BankPin");
		mallPin = GameObject.Find("MallPin");
		parkPin = GameObject.Find("ParkPin");
		policeStationPin = GameObject.Find("PoliceStationPin");
		isFirtTime = true;
	}
	
	// Update is called once per frame
	void Update () {
		if(GameManager.Instance.currentLevel == 1 && isFirtTime){
			GameManager.Instance.ZoomInOutModifier(bankPin, .5f ,40 ,1, 40);
			isFirtTime = false;
		}
	}
}
