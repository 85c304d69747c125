/*
 * Swaps the eye image between preset sprites by index, and clears it when the object is disabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class TitleAni : MonoBehaviour
{
    //눈 Obj
    public Image imgEye;
    public Sprite[] sprImage;

    private void OnDisable()
    {
        imgEye.sprite = null;
    }

    //0:기본, 1:1단계, 2:2단계
    public void SetTexture(int num)
    {
        imgEye.sprite = sprImage[num];
    }
}
