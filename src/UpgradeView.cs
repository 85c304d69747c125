/*
 * Slides the upgrade panel in and out according to UpgradeMachine.bIsUpgrade and shows the color
 * gem count. While upgrading, Update raises the panel at 1000 units per second and clears
 * bIsClear. Otherwise it lowers the panel until y reaches -1500 and only then sets bIsClear, which
 * GameGate checks.
 */
using UnityEngine;
using UnityEngine.UI;


public class UpgradeView : MonoBehaviour {

    private UpgradeMachine upgradeMachine;
    private RectTransform t;
    [HideInInspector]
    public bool bIsClear = true;

    private Text Text_ColorGem;
    private MenuManager MM;
    
    private void Awake()
    {
        upgradeMachine = FindObjectOfType<UpgradeMachine>();

        t = gameObject.GetComponent<RectTransform>();
        Text_ColorGem = GameObject.Find("Text_ColorGem").GetComponent<Text>();
        Text_ColorGem.text = "x" + GameInfo.savedata.ColorGem.ToString();

        MM = FindObjectOfType<MenuManager>();
    }

    private void Update()
    {
        if (upgradeMachine.bIsUpgrade)
        {
            // Rising stops once y passes -10, so the panel can overshoot by one frame's step,
            // about 16.7 units at 60 fps.
            if (t.position.y <= -10)
            {
                t.position += new Vector3(0, 1000,0) * Time.deltaTime;
                bIsClear = false;
            }
        }

        if(!upgradeMachine.bIsUpgrade)
        {
            if (t.position.y > -1500)
            {
                t.position -= new Vector3(0, 1000, 0) * Time.deltaTime;

            }
            else
            {
                bIsClear = true;
            }
        }
    }

    public void Text_ColorGemNumber(int _Num)
    {
        Text_ColorGem.text = "x" + _Num.ToString();
        MM.CurCoinText[0].text = _Num.ToString();
    }

   
}
