// Stand-ins for the car controller package: no physics, the car's speed and engine rpm are what
// the example's `set` gives; braking and NOS change the speed by their input per second.
using System.Collections;
using UnityEngine;

public class RCC_CarControllerV3 : MonoBehaviour
{
    public float speed, engineRPM, brakeInput, boostInput, engineTorque, maxspeed, highspeedsteerAngle;
    public int currentGear, totalGears, direction = 1;
    public bool changingGear, canControl = true, engineRunning;

    public void Braking() { speed = Mathf.Clamp(speed - brakeInput * Time.deltaTime, 0f, float.MaxValue); }

    public void NOS() { speed += boostInput * Time.deltaTime; }

    public void KillOrStartEngine() { engineRunning = !engineRunning; }

    IEnumerator ChangingGear(int gear)
    {
        changingGear = true;
        yield return null;
        currentGear = gear;
        changingGear = false;
    }
}

public class RCC_Camera : MonoBehaviour
{
    public enum CameraMode { TPS }

    public CameraMode cameraMode;
    public float distance, height;
}

public class RCC_AICarController : MonoBehaviour { }
