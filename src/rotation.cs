/*
 * While enabled, adds the fixed x, y and z angles to the local rotation every 0.0167 seconds,
 * about 60 times a second. clickOn cancels first, so repeated calls never stack two timers.
 */
using UnityEngine;

public class rotation : MonoBehaviour
{
    public float xRotation;
    public float yRotation;
    public float zRotation;

    void OnEnable()
    {
        InvokeRepeating("rotate", 0f, 0.0167f);
    }

    void OnDisable()
    {
        CancelInvoke();
    }

    public void clickOn()
    {
        CancelInvoke();
        InvokeRepeating("rotate", 0f, 0.0167f);
    }

    public void clickOff()
    {
        CancelInvoke();
    }

    void rotate()
    {
        transform.localEulerAngles += new Vector3(xRotation, yRotation, zRotation);
    }
}
