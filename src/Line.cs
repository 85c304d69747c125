/*
 * Turns an attached LineRenderer into one straight line through a point: vertical at its x or
 * horizontal at its y.
 */
using UnityEngine;

public class Line : MonoBehaviour
{
    public enum LineState
    {
        _Vertical = 0,
        _Horizon
    }

    LineRenderer lineRenderer;

    void Awake()
    {
        lineRenderer = gameObject.GetComponent<LineRenderer>();
    }

    public void Spawn(LineState state, Vector3 vPos)
    {

        if (LineState._Vertical == state)
        {
            // Only vPos.x matters here; the line spans y -100 to 100 at z 0.
            lineRenderer.SetPosition(0, new Vector3(vPos.x,-100,0));
            lineRenderer.SetPosition(1, new Vector3(vPos.x, 100, 0));
        }
        else
        {
            lineRenderer.SetPosition(0, new Vector3(-100,vPos.y, 0));
            lineRenderer.SetPosition(1, new Vector3(100, vPos.y, 0));
        }
    }
}
