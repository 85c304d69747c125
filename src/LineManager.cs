/*
 * Builds a grid at start by cloning the line prefab into 100 vertical and 50 horizontal lines,
 * each placed through Spawn and parented under this object.
 */
using UnityEngine;
using UnityEngine.UI;

public class LineManager : MonoBehaviour
{
    Transform lineParent;
    public Line line;
    // Start is called before the first frame update
    void Start()
    {
        lineParent = gameObject.GetComponent<Transform>();

        for (int i = 0; i < 100; i++)
        {
            Line newLine = Instantiate(line, Vector3.zero, Quaternion.identity);
            // With i from 0 to 99, x runs from -10 to 980 in steps of 10.
            newLine.Spawn(Line.LineState._Vertical, new Vector3(10f * i - 10f, 0, 0));
            newLine.transform.parent = lineParent; // 생성한 라인에 부모
        }

        for (int i = 0; i < 50; i++)
        {
            Line newLine = Instantiate(line, Vector3.zero, Quaternion.identity);
            newLine.Spawn(Line.LineState._Horizon, new Vector3(0, 10f * i - 10f, 0));
            newLine.transform.parent = lineParent; // 생성한 라인에 부모
        }

        

    }
}
