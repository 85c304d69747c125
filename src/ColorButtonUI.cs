using UnityEngine;
using UnityEngine.UI;             // Image 받아 오기 UI
using UnityEngine.SceneManagement;

public class ColorButtonUI : MonoBehaviour
{
    [HideInInspector]
    public PlayerState PlayerS;
    [HideInInspector]
    public PlayerMove PlayerM;

    // 버튼에 부착될 Bool 값 스위치 조정
    public bool Red_Button;
    public bool Blue_Button;
    public bool Yellow_Button;

    public void ColorChange()
    {   // 플레이어 색 바꾸기 함수
        if (Red_Button == true)
            PlayerS.RedOn();
        if (Blue_Button == true)
            PlayerS.BlueOn();
        if (Yellow_Button == true)
            PlayerS.YellowOn();
    }

    public void ToWhite()
    {   // ColorWhite.OnClick() 에 등록시킬 WhiteOn() 함수
        PlayerS.WhiteOn();
    }

    public void ProtectionButtonDownInput()
    {       // 마우스 누른 상태를 판단하여 PlayerState PlayerS.bProtectButton Bool값에 정보 대입시키는 함수
        if (PlayerS.bMobileVersion == true)
            PlayerS.bProtectButton = true;
    }

    public void ProtectionButtonUpInput()
    {       // 마우스 누른 상태를 판단하여 PlayerState PlayerS.bProtectButton Bool값에 정보 대입시키는 함수
        if (PlayerS.bMobileVersion == true)
            PlayerS.bProtectButton = false;
    }

    public void JumpTouchOn()
    {
        PlayerM.bJumpTouch = true;
    }

    public void JumpTouchOff()
    {
        PlayerM.bJumpTouch = false;
    }
}
