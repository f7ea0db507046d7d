using UnityEngine;

/// <summary>
/// A car that can be wrecked. DogAttackHandler sends "Destruction" 2 s after contact and leaves
/// the count to this: the wreck is counted, then the car's Bomb blows it up.
/// </summary>
public class ObjectDestruction : MonoBehaviour
{
    void Destruction()
    {
        StaticClass.carsdestroyed += 1;
        GetComponent<Bomb>().startblast();
    }
}
