/*
 * Shows the track selection screen. Tracks above the saved "trackcounter" get a lock sprite, and
 * SelectTrack starts only tracks the counter allows. An allowed choice is stored as GameManager's
 * currentLevel before sliding to the other scene.
 */
using UnityEngine;
using Prime31.TransitionKit;
public class SelectionScript : MonoBehaviour {

	GameObject progressDialog;

	public tk2dSpriteCollectionData collection;
	// Use this for initialization
	void Start () {

		progressDialog = GameObject.Find ("ProgressDialog");
		progressDialog.SetActive (false);

		// Tracks 1 to 5 above the saved "trackcounter" get a lock sprite, so with no saved value
		// only the first track is open.
		for (int i = 1; i <= 5; i++) {

			if(i > PlayerPrefs.GetInt("trackcounter", 1)){
					GameObject lockObj = new GameObject("level_lock");
					tk2dSprite lockSprite = lockObj.AddComponent<tk2dSprite>();
					lockSprite.Collection = collection;
					// Each lock is parented to its "Track" + i object, so those five objects must
					// exist.
					lockSprite.transform.parent = GameObject.Find("Track"+i).transform;
					lockSprite.SetSprite(lockSprite.Collection.GetSpriteIdByName("level_lock"));
					lockSprite.transform.localScale = new Vector3(1,1,0);
					// Placed at the track's x and y with z = 0.
					lockSprite.transform.position = new Vector3(GameObject.Find("Track"+i).transform.position.x, GameObject.Find("Track"+i).transform.position.y, 0 );
					lockSprite.SortingOrder = 10;
			}
		}

		if (!PlayerPrefsX.GetBool("cts_unlock_remove_ads"))
        {
            GSSdk.Instance.ShowSequence(1);
        }
        GSSdk.Instance.LogScreen("SelectionScreen");
	}
	
    public void SelectTrack(int trackNum){
	    Debug.Log("Selected Track =" + trackNum);
	    // With a counter of 3, tracks 1 to 3 start and track 4 is ignored, though the selection is
	    // still logged.
	    if(trackNum <= PlayerPrefs.GetInt("trackcounter", 1)){
			progressDialog.SetActive(true);
			GameManager.Instance.currentLevel = trackNum;

            VerticalSlicesTransition verticalSlice = new VerticalSlicesTransition()
            {
                nextScene = (Application.loadedLevel == 1) ? 2 : 1,
                divisions = Random.Range(3, 20),
            };



            TransitionKit.instance.transitionWithDelegate(verticalSlice);
		}
        GSSdk.Instance.LogScreen("Select Level");
    }

	public void BackButton(){
		Application.LoadLevel(0);
	}
}
