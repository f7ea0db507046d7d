/*
 * At scene start, places both assigned player objects at the playerposition transform's position,
 * so each begins from the same point.
 */
using UnityEngine;

public class LevelStartHandler : MonoBehaviour
{
    public Transform playerposition;
    public GameObject myplayer;
    public GameObject myplayer1;
    // Use this for initialization
    void Start()
    {
        myplayer.transform.position = this.playerposition.transform.position;
        myplayer1.transform.position = this.playerposition.transform.position;
    }
}
