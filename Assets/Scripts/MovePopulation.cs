/*
 * Walks the object back and forth between its start and destPoint. Each linear iTween move lasting
 * time calls reverseAnim on completion. reverseAnim turns the object 180 degrees, moves destPoint
 * to where the leg began and starts the next leg.
 */
using UnityEngine;

public class MovePopulation : MonoBehaviour
{

    public GameObject destPoint;
    Vector3 iniPos;
    float currentAngle;
    public float time;

    // Use this for initialization
    void Start()
    {

        animatePopulation();
        currentAngle = gameObject.transform.eulerAngles.y;

    }

    void animatePopulation()
    {
        iniPos = gameObject.transform.position;
        iTween.MoveTo(gameObject, iTween.Hash("position", destPoint.transform.position, "easeType", iTween.EaseType.linear, "time", time, "onComplete", "reverseAnim", "oncompletetarget", gameObject));
    }

    void reverseAnim()
    {
        currentAngle += 180;
        gameObject.transform.rotation = Quaternion.Euler(0, currentAngle, 0);
        destPoint.transform.position = iniPos;
        animatePopulation();
    }
}
