// Stand-ins for the third-person controller and orbit camera of an outside asset package:
// the members the game calls, holding values only (no movement or camera work).
using UnityEngine;

public class MoveBehaviour : MonoBehaviour
{
    public static bool pantherattack;
}

public class ThirdPersonOrbitCamBasic : MonoBehaviour
{
    public float horizontalAimingSpeed;
    public float verticalAimingSpeed;
}
