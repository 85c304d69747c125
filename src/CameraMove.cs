/*
 * Each frame, moves the camera toward a target picked by the position flags and eases its field of
 * view toward that zone's value. Game over overrides every flag and pulls the camera to EndTarget.
 * The flags are not exclusive: if several are true, each Move runs in turn within the same frame.
 * In the basic zone, bCameraControl switches between zooming in to 60 and zooming out to 75.
 */
using UnityEngine;

public class CameraMove : MonoBehaviour {

    Camera MyCamera;

    public Transform BasicTarget;     // 카메라 타겟 위치 잡아주고
    public Transform DownTarget;
    public Transform UpTarget;
    public Transform DownRightTarget;
    public Transform EndTarget;                 // 게임 오버시 카메라가 이곳으로 이동.

    public bool BasicPosition = false;
    public bool UpPosition;             // 트리거에 들어간 위치를 설정 해놓다가
    public bool DownPosition;
    public bool DownRightPosition;
    public bool RopePosition;
    [HideInInspector]
    public bool bCameraControl;

    void Start()
    {
        MyCamera = GetComponent<Camera>();
    }

    void Update()
    {
        CameraAction();
    }

    void CameraAction()
    {
        // The non-short-circuit & on bools returns only when all four of these targets are null.
        if (BasicTarget == null & UpTarget == null & DownTarget == null & EndTarget == null)
            return;

        
        if(ScoreManager.Call().isGameOver() == true)                 // 게임 오버시 무조건
        {
            // Speed 1 makes this the slowest follow of all the zones.
            Move(EndTarget, 1.0F);
            return;
        }

        if (BasicPosition == true)      // 기본 포지션에 들어갔을 시에 움직이는 함수
        {
            Move(BasicTarget, 10.0F);
            // Example: from 75, zooming in at 30 per second reaches 60 in 0.5 seconds, after which
            // the else branch holds it at exactly 60.
            if(MyCamera.fieldOfView > 60.0F && bCameraControl == false)
            {
                MyCamera.fieldOfView -= 30.0F * Time.deltaTime;
            }
            else if( bCameraControl == false)
            {
                MyCamera.fieldOfView = 60.0F;
            }
            if(MyCamera.fieldOfView < 75.0F && bCameraControl == true)
            {
                MyCamera.fieldOfView += 10.0F* Time.deltaTime;
            }
            else if( bCameraControl == true)
            {
                MyCamera.fieldOfView = 75.0F;
            }
        }

        

        if (UpPosition == true)
        {
            // At speed 100 the Lerp factor is above 1 at normal frame rates, so the camera lands
            // on UpTarget at once.
            Move(UpTarget, 100.0F);
            if(MyCamera.fieldOfView < 75.0F)
            {
                MyCamera.fieldOfView += 10.0F * Time.deltaTime;
            }
            else
            {
                MyCamera.fieldOfView = 75.0F;
            }
        }

        if (DownPosition == true)
        {
            Move(DownTarget, 40.0F);
            if(MyCamera.fieldOfView < 75.0F)
            {
                MyCamera.fieldOfView += 10.0F * Time.deltaTime;
            }
            else
            {
                MyCamera.fieldOfView = 75.0F;
            }
        }

        if (DownRightPosition == true)
        {
            Move(DownRightTarget, 40.0F);
        }

        if(RopePosition == true)
        {
            Move(BasicTarget, 40.0F);
            // When bCameraControl is true, this falls to the else branch and sets 70 at once.
            if (MyCamera.fieldOfView < 70.0F && bCameraControl == false)
            {
                MyCamera.fieldOfView += 10.0F * Time.deltaTime;
            }
            else
            {
                MyCamera.fieldOfView = 70.0F;
            }
        }
    }

    void Move(Transform _ApplyPosition, float _fSpeed)
    {
        // The Lerp factor is speed times frame time, clamped to 1. At speed 10 and 60 fps, the
        // camera covers about one sixth of the remaining distance each frame.
        transform.position = Vector3.Lerp(transform.position, _ApplyPosition.transform.position, _fSpeed * Time.deltaTime);
    }
}
