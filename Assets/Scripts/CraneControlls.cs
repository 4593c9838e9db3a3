/*
 * Turns and lifts the object named CraneMove while button flags are held, playing CraneSound
 * during movement. Button handlers set the flags and Update polls them every frame; each release
 * handler also stops the sound. A trigger contact with Brick1 tilts the wood plate, marks
 * GameManager's task complete and destroys the CraneControlls on tk2dCameraAnimation.
 */
using UnityEngine;

public class CraneControlls : MonoBehaviour {

	public bool leftenable, rightenable;
	public float leftvalue, Updown;
	public float rightvalue;
	public bool up,down;
	// Use this for initialization
	void Start () {
		leftvalue = GameObject.Find ("CraneMove").transform.eulerAngles.y;
		Updown = 33.333610f;
	}
	
	// Update is called once per frame
	void Update () {
		if(leftenable)
		{ 
			if(GameObject.Find ("CraneSound").audio.isPlaying==false)
			{
				GameObject.Find ("CraneSound").audio.Play();
			}
			Debug.Log ("Accel button clicked!");
			// Yaw changes by 0.5 degrees per frame. Holding left and right together cancels out.
			leftvalue =leftvalue+0.5f;
			Debug.Log ("Left value"+leftvalue);
			GameObject.Find("CraneMove").transform.eulerAngles=new Vector3(0f,leftvalue,0f);
		}
		if(rightenable)
		{
			if(GameObject.Find ("CraneSound").audio.isPlaying==false)
			{
				GameObject.Find ("CraneSound").audio.Play();
			}
			Debug.Log ("Accel button clicked!");
			leftvalue =leftvalue-0.5f;
			GameObject.Find("CraneMove").transform.eulerAngles=new Vector3(0f,leftvalue,0f);
		}
		// Height moves 0.01 per frame, only while inside the fixed bounds. Going up from 33.33361
		// reaches the upper bound after about 367 frames. Each step rewrites the whole position
		// with fixed x and z.
		if(up && Updown<36.99586f)
		{
			if(GameObject.Find ("CraneSound").audio.isPlaying==false)
			{
				GameObject.Find ("CraneSound").audio.Play();
			}
			Updown =Updown+0.01f;
			GameObject.Find("CraneMove").transform.position = new Vector3(1022.25f,Updown,793.5246f);
		}
		if(down && Updown>31.99586f)
		{
			if(GameObject.Find ("CraneSound").audio.isPlaying==false)
			{
				GameObject.Find ("CraneSound").audio.Play();
			}
			Updown =Updown-0.01f;
			GameObject.Find("CraneMove").transform.position = new Vector3(1022.25f,Updown,793.5246f);
		}
	}

	void left()
	{

		leftenable = true;
	}
	void leftend()
	{
		leftenable=false;
		GameObject.Find ("CraneSound").audio.Stop ();
	}
	void right()
	{
		rightenable=true;
	}
	void rightend()
	{
		rightenable=false;
		GameObject.Find ("CraneSound").audio.Stop ();
	}
	void upbtndown()
	{
		up=true;
	}
	void upbt()
	{
		up = false;
		GameObject.Find ("CraneSound").audio.Stop ();
	}
	void downbtn()
	{
		down = true;
	}
	void downbtnup()
	{
		down = false;
		GameObject.Find ("CraneSound").audio.Stop ();
	}
	void OnTriggerEnter(Collider other)
	{
		Debug.Log (other.gameObject.name );
		if(other.gameObject.name=="Brick1")
		{
			// Rotates WoodPlateAnim to z = 90 over 5 seconds.
			iTween.RotateTo(GameObject.Find ("WoodPlateAnim"),iTween.Hash ("z",90,"time",5f));
			GameObject.Find ("CraneSound").audio.Stop ();
			GameManager.Instance.taskcomplete =true;
			Destroy (GameObject.Find ("tk2dCameraAnimation").GetComponent<CraneControlls>());
		}
	}
}
