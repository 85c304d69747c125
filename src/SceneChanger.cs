using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneChanger : MonoBehaviour
{
    static SceneChanger instance = null;

    public GameObject LoadingImage;
    public Animator anim;

    public static SceneChanger Call()
    {
        if (instance == null)
        {
            instance = FindObjectOfType<SceneChanger>();
        }
        return instance;
    }

    void Awake()
    {
        instance = this;
    }

    void OnDestroy()
    {
        instance = null;
    }

    public void OpenCloseSwitch(string _Index)
    {
        anim.SetTrigger(_Index);
    }

    // 로딩 이미지와 함께 비동기로 씬 불러오기
    public void LoadScene(string _SceneName)
    {
        GoogleManager.GetInstance().EventSys = null;                // 화면이 전환될 때 GoogleManager가 갖는 EventSystem Null로 초기화
        SceneManager.LoadSceneAsync(_SceneName);     // _SceneName을 비동기로 불러옵니다

        if (LoadingImage != null)
        {
            LoadingImage.SetActive(true);                   // 호출 받자마자 로딩 화면을 출력해주겠긔
        }
    }
}
