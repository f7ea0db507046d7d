/*
 * Spawns hitPref as a child of this object's transform. Update keeps hitvaluePos pointing at that
 * transform, replacing whatever the inspector assigned.
 */
using UnityEngine;

public class HitMove : MonoBehaviour
{
    public Transform hitvaluePos;//Transform点， 位置信息
    public GameObject hitPref;
    void Start()
    {
    }
    void Update()
    {
        hitvaluePos = this.transform;
    }

   public void HitM()
    {
        Instantiate(hitPref, hitvaluePos.transform);
    }
}
