using UnityEngine;

/// <summary>
/// A pedestrian. DogAttackHandler calls Death during a panther attack; the die trigger fires once.
/// </summary>
public class PadestrianHandler : MonoBehaviour
{
    bool once = true;

    public void Death()
    {
        if (once)
        {
            once = false;
            GetComponent<Animator>().SetTrigger("die");
        }
    }
}
