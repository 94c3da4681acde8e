// Stand-in for the CN Controls plug-in's joystick base (not in these scripts): MouseLook only
// declares a field of it, so it stays an empty MonoBehaviour.
using UnityEngine;

public class CNAbstractController : MonoBehaviour
{
}
