/*
 * Spawns a random waterfall trash prefab at this object's position every fSpawnDelay seconds,
 * giving it a random Z rotation. Start launches a looping coroutine that calls ColorInstance each
 * pass, and each copy is destroyed two seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class WaterfallTrash : MonoBehaviour
{
    public float fSpawnDelay = 1.0f;
    // Start is called before the first frame update
    void Start()
    {
        // The coroutine is started by name, so renaming MakeColorBox requires changing this
        // string.
        StartCoroutine("MakeColorBox");
    }

    public IEnumerator MakeColorBox()
    {
        while(true)
        {
            //코루틴의 반복 부분
            ColorInstance();

            yield return new WaitForSeconds(fSpawnDelay);
            //fSpawnDelay 뒤에 다시 코루틴 호출
        }
    }


    private void ColorInstance()
    {
        //Choose Instance
        int count = PrefabManager.Call().WaterfallPrefapTrash.Length;
        // The integer Range excludes its max, so with 3 prefabs num is 0, 1 or 2.
        int num = Random.Range(0, count);

        float angle = Random.Range(0f, 360f + 1f);

        GameObject WaterfallTrash;
        WaterfallTrash = Instantiate(PrefabManager.Call().WaterfallPrefapTrash[num]);

        WaterfallTrash.transform.position = transform.position;
        WaterfallTrash.transform.rotation = Quaternion.Euler(0, 0, angle);

        Destroy(WaterfallTrash, 2f);
    }

}
