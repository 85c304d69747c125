/*
 * Moves the attached camera by two local units on each frame a WASD key is held, and zooms its
 * orthographic view with the mouse wheel.
 */
using UnityEngine;

public class EditCameraManager : MonoBehaviour
{

    Transform t;
    Camera c;
    float fzPostion;

    // Use this for initialization
    void Start()
    {
        t = gameObject.GetComponent<Transform>();
        c = gameObject.GetComponent<Camera>();
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKey(KeyCode.A))
        {
            t.localPosition += new Vector3(-2, 0, 0);
        }
        if (Input.GetKey(KeyCode.D))
        {
            t.localPosition += new Vector3(2, 0, 0);
        }
        if (Input.GetKey(KeyCode.W))
        {
            t.localPosition += new Vector3(0, 2, 0);
        }
        if (Input.GetKey(KeyCode.S))
        {
            t.localPosition += new Vector3(0, -2, 0);
        }
        fzPostion = Input.GetAxis("Mouse ScrollWheel");
        
        

        // A positive wheel reading of 0.1 shrinks the orthographic size by 1.5, which zooms in; a
        // negative reading grows it and zooms out.
        c.orthographicSize -= fzPostion * 15;
    }
}
