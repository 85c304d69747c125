/*
 * Runs the tutorial as a series of steps, each spawning a fixed pattern of blocks, black boxes or
 * jump platforms until the player's combo reaches the step's target. Each frame KeyInput counts
 * down a 3 s ready time and, once it ends, starts the current step when Return is pressed;
 * SetTutorialStep then compares the combo from TutorialComboManager with the step's target. On
 * success the combo resets and, 1.5 s later, the step advances and the camera flag flips back.
 * bIsTutorialStart is flipped by MoveCamera both when a step starts and when it ends, and it
 * blocks a second start while a step is running. After the fourth step, starting again stops the
 * music and loads the cutscene scene.
 */
using System.Collections;
using UnityEngine;

public class TutorialManager : MonoBehaviour
{
    [HideInInspector]
    public delegate IEnumerator FunctionPointer();

    #region MakeInstance
    public static TutorialManager instance = null;
    #endregion

    #region Values
    /// <summary>
    /// Holds the running step's enumerator so ReTryTutorial can stop it.
    /// </summary>
    IEnumerator Tutorialcoroutine;

    public GameObject ButtonUi;

    public enum TutorialStep
    {
        TutorialStep1,
        TutorialStep2,
        TutorialStep3,
        TutorialStep4,
        TutorialStep5,
        TutorialIdle,
    }
    public TutorialStep CurStep;
    public TutorialBlock Tutorial_Block;
    public TutorialBlackBox Tutorial_BlackBox;
    public TutorialJumpPlat Tutorial_JumpPlat;

    [HideInInspector]
    public bool bIsTutorialStart;
    [HideInInspector]
    public bool bIsTutorialRetry;

    TutorialCamera tutorialCamera;

    public SpriteRenderer SprInfoTv;
    public Sprite[] SprTv;
    public Animator AniDoctor;
    /// <summary>
    /// Seconds left before the current step may start; Awake and SetNextStep set it to 3.
    /// </summary>
    private float fReadyTime;
    #endregion

    #region Standard
    private void Awake()
    {
        instance = this;
        bIsTutorialStart = false;
        bIsTutorialRetry = false;
        fReadyTime = 3f;

        // Looked up once here; MoveCamera writes to it on every start and end of a step.
        tutorialCamera = FindObjectOfType<TutorialCamera>();

        CurStep = TutorialStep.TutorialStep1;

        if (FindObjectOfType<BGMManager>() != null)
        {
            BGMManager.Call().PlayBGM(1);
        }
        else
        {
            BGMManager.Call().PlayBGM(1);
        }
    }

    private void Update()
    {
        KeyInput();
        SetTutorialStep();
    }
    #endregion

    #region Coroutine
    // 튜토리얼
    IEnumerator Tutorial1Coroutine()
    {
        bIsTutorialRetry = false;

        int count = 0;
        TutorialBlock.BlockColor blockColor = TutorialBlock.BlockColor.Yellow;
        // Spawns three blocks of each color from Yellow up to but not including White, waiting 1 s
        // before each block and another 1 s after each group of three.
        while (blockColor != TutorialBlock.BlockColor.White && count < 3)
        {
            yield return new WaitForSeconds(1f);

            SpawnBlock(blockColor);

            count++;
            if (count >= 3)
            {
                count = 0;
                blockColor += 1;

                yield return new WaitForSeconds(1f);
            }
        }
    }
    IEnumerator Tutorial2Coroutine()
    {
        bIsTutorialRetry = false;

        int count = 0;

        // Three black boxes, 2 s apart, each scaled to 0.8 on both axes.
        while (count < 3)
        {
            yield return new WaitForSeconds(2f);

            // 생성
            SpawnBlackBox(0.8f, 0.8f);

            count++;
        }
    }
    IEnumerator Tutorial3Coroutine()
    {
        yield return new WaitForSeconds(1f);

        bIsTutorialRetry = false;

        int count = 0;
        TutorialBlock.BlockColor blockColor = TutorialBlock.BlockColor.Yellow;
        // Twelve blocks 0.33 s apart, with the color cycling back to Yellow whenever it would
        // reach White.
        while (count < 12)
        {
            yield return new WaitForSeconds(0.33f);
            SpawnBlock(blockColor);

            blockColor += 1;
            count++;

            if (blockColor == TutorialBlock.BlockColor.White)
            {
                blockColor = TutorialBlock.BlockColor.Yellow;
            }
        }
    }

    IEnumerator Tutorial4Coroutine()
    {
        yield return new WaitForSeconds(1f);

        bIsTutorialRetry = false;

        // Two pairs of a jump platform followed 0.4 s later by a larger black box, with 1.5 s
        // between the pairs.
        SpawnJumpPlat(TutorialJumpPlat.PlatColor.Red);
        yield return new WaitForSeconds(0.4f);
        SpawnBlackBox(1.3f, 2f);
        yield return new WaitForSeconds(1.5f);
        SpawnJumpPlat(TutorialJumpPlat.PlatColor.Blue);
        yield return new WaitForSeconds(0.4f);
        SpawnBlackBox(1.3f, 2f);
    }
    
    public IEnumerator ReTryTutorial()
    {
        // Clears the combo and stops the current pattern before the 4 s pause; the second reset
        // clears anything counted during the pause before the same step restarts.
        TutorialComboManager.instance.ResetCombo();

        if (Tutorialcoroutine != null)
        {
            StopCoroutine(Tutorialcoroutine);
        }

        yield return new WaitForSeconds(4f);

        TutorialComboManager.instance.ResetCombo();
        switch (CurStep)
        {
            case TutorialStep.TutorialStep1:
                SetCurCoroutine(Tutorial1Coroutine);
                break;
            case TutorialStep.TutorialStep2:
                SetCurCoroutine(Tutorial2Coroutine);
                break;
            case TutorialStep.TutorialStep3:
                SetCurCoroutine(Tutorial3Coroutine);
                break;
            case TutorialStep.TutorialStep4:
                SetCurCoroutine(Tutorial4Coroutine);
                break;
            // Nothing restarts when idle or past the last step.
            case TutorialStep.TutorialIdle:
                break;
            default:
                break;
        }

    }
    #endregion

    #region Custom Function
    /// <summary>
    /// Creates the enumerator from the delegate and keeps it in Tutorialcoroutine so it can be
    /// stopped later.
    /// </summary>
    void SetCurCoroutine(FunctionPointer coroutine)
    {
        Tutorialcoroutine = coroutine();
        StartCoroutine(Tutorialcoroutine);
    }

    void KeyInput()
    {
        fReadyTime -= Time.deltaTime;
        // While counting down the TV shows SprTv[0]; after that it shows SprTv[1] and Return is
        // accepted.
        if (fReadyTime > 0f)
        {
            SprInfoTv.sprite = SprTv[0];
        }
        else
        {
            SprInfoTv.sprite = SprTv[1];
            if (Input.GetKeyDown(KeyCode.Return))
            {
                StartCurTutorial();
            }
        }
    }

    #region Spawn
    void SpawnBlock(TutorialBlock.BlockColor color)
    {
        // Every spawn appears at x = 1.7, with a small height that differs per object type.
        TutorialBlock tutorialBlock = Instantiate(Tutorial_Block, new Vector3(1.7f, -0.1f, 0f), Quaternion.identity);
        tutorialBlock.Spawn(color);
    }

    void SpawnBlackBox(float fScaleX = 1f, float fScaleY = 1f)
    {
        TutorialBlackBox tutorialBlackBox = Instantiate(Tutorial_BlackBox, new Vector3(1.7f, -0.14f, 0f), Quaternion.identity);
        tutorialBlackBox.Spawn(fScaleX, fScaleY);
    }

    void SpawnJumpPlat(TutorialJumpPlat.PlatColor color)
    {
        TutorialJumpPlat tutorialJumpPlat = Instantiate(Tutorial_JumpPlat, new Vector3(1.7f, -0.2f, 0f), Quaternion.identity);
        tutorialJumpPlat.Spawn(color);
    }
    #endregion

    // 튜토리얼 단계 변경
    void SetTutorialStep()
    {
        switch (CurStep)
        {
            case TutorialStep.TutorialStep1:
                // This check runs every frame, so SuccessStep resets the combo at once to keep it
                // from firing again during its 1.5 s delay.
                if (TutorialComboManager.instance.GetCurCombo() >= 9)
                {
                    SuccessStep();
                }
                break;
            case TutorialStep.TutorialStep2:
                if (TutorialComboManager.instance.GetCurCombo() >= 3)
                {
                    SuccessStep();
                }
                break;
            case TutorialStep.TutorialStep3:
                if (TutorialComboManager.instance.GetCurCombo() >= 12)
                {
                    SuccessStep();
                }
                break;
            case TutorialStep.TutorialStep4:
                if (TutorialComboManager.instance.GetCurCombo() >= 4)
                {
                    SuccessStep();
                }
                break;
            case TutorialStep.TutorialIdle:
                break;
            default:
                break;
        }
    }

    // 다음 단계로
    void SuccessStep()
    {
        ButtonUi.SetActive(false);
        TutorialComboManager.instance.ResetCombo();

        // Both run after 1.5 s: the step advances and MoveCamera flips bIsTutorialStart back to
        // false, allowing the next start.
        Invoke("SetNextStep", 1.5f);
        Invoke("MoveCamera", 1.5f);
    }
    void SetNextStep()
    {
        // 튜토리얼 단계 변경
        CurStep += 1;

        // Restarts the ready countdown so the next step can't begin for another 3 s.
        fReadyTime = 3f;
    }

    public void StartCurTutorial()
    {
        // 애니메이션
        AniDoctor.SetTrigger("Start");

        // The animation trigger fires even when the start is then refused because the countdown is
        // running or a step is already under way.
        if (fReadyTime > 0f)
        {
            return;
        }

        if (bIsTutorialStart)
        {
            return;
        }
        TutorialComboManager.instance.ResetCombo();

        // 생성제너레이터
        if (CurStep == TutorialStep.TutorialStep1)
        {
            ButtonUi.SetActive(true);
            SetCurCoroutine(Tutorial1Coroutine);
        }
        else if (CurStep == TutorialStep.TutorialStep2)
        {
            ButtonUi.SetActive(true);
            SetCurCoroutine(Tutorial2Coroutine);
        }
        else if (CurStep == TutorialStep.TutorialStep2)
        {
            ButtonUi.SetActive(true);
            SetCurCoroutine(Tutorial2Coroutine);
        }
        else if (CurStep == TutorialStep.TutorialStep3)
        {
            ButtonUi.SetActive(true);
            SetCurCoroutine(Tutorial3Coroutine);
        }
        else if (CurStep == TutorialStep.TutorialStep4)
        {
            ButtonUi.SetActive(true);
            SetCurCoroutine(Tutorial4Coroutine);
        }
        else
        {
            // Reached once CurStep has moved past TutorialStep4.
            BGMManager.Call().AS.Stop();
            // 씬 변경
            SceneChanger.Call().LoadScene("Cutscene#1");
        }

        // Runs for every accepted start, including the scene change, setting bIsTutorialStart to
        // true.
        MoveCamera();
    }

    // 화면 움직임 용
    void MoveCamera()
    {
        // XOR with true flips the flag, so calls alternate between starting and ending a step.
        bIsTutorialStart ^= true;
        // Resets the camera's tick counter to zero on each flip.
        tutorialCamera.fTickCnt = 0f;
    }
    #endregion

    #region On Destroy
    private void OnDestroy()
    {
        instance = null;
    }
    #endregion
}
