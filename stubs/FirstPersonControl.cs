// A plain stand-in for the engine's stock mobile first-person control script, which moves the
// player from the joystick and the touch pad. PlayerFire only turns it on and off; the example's
// `look` command stands in for the touch pad's look.
using UnityEngine;

public class FirstPersonControl : MonoBehaviour
{
}
