/*
 * Inspector-set flags choosing a movement mode and camera position; the class holds no logic.
 */
using UnityEngine;

public class StartState : MonoBehaviour {

	public bool bRunMode;
	public bool bSwimMode;
	public bool bRopeMode;
	public bool CameraBasicPostion;
	public bool CameraUpPosition;
	public bool CameraDownPosition;
	public bool CameraDownRightPosition;
	public bool CameraRopePosition;
}
