using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// CM, CY and MY are checked in that order, so the first true flag wins; with none set, no model
/// shows and ColorChange does nothing.
/// </summary>
public class SnowMan : MonoBehaviour {
	//인스펙터 창에서 조건 결정
	public bool CM;
	public bool CY;
	public bool MY;

	//캐쉬
	private GameObject Model_Basic_CM;
	private GameObject Model_Basic_CY;
	private GameObject Model_Basic_MY;
	private GameObject Model_Cyan_CM;
	private GameObject Model_Cyan_CY;
	private GameObject Model_Magenta_CM;
	private GameObject Model_Magenta_MY;
	private GameObject Model_Yellow_CY;
	private GameObject Model_Yellow_MY;

	//캐쉬
	private PlayerState PlayerS;
	
	//해당 오브젝트의 원래 색 스위치(true면 해당 상태)
	private bool BasicColor_Switch = true;
	//두 색 중 어느 색으로 바뀔지 정하는 스위치
	private bool Color_Switch;

	// Use this for initialization
	void Start () {
		// Find matches direct children by exact name; if any child below is missing, reading
		// .gameObject throws and Start stops there.
		Model_Basic_CM = this.gameObject.transform.Find("Model(Basic-CM)").gameObject;
		Model_Basic_CY = this.gameObject.transform.Find("Model(Basic-CY)").gameObject;
		Model_Basic_MY = this.gameObject.transform.Find("Model(Basic-MY)").gameObject;
		Model_Cyan_CM = this.gameObject.transform.Find("Model(Cyan-CM)").gameObject;
		Model_Cyan_CY = this.gameObject.transform.Find("Model(Cyan-CY)").gameObject;
		Model_Magenta_CM = this.gameObject.transform.Find("Model(Magenta-CM)").gameObject;
		Model_Magenta_MY = this.gameObject.transform.Find("Model(Magenta-MY)").gameObject;
		Model_Yellow_CY = this.gameObject.transform.Find("Model(Yellow-CY)").gameObject;
		Model_Yellow_MY = this.gameObject.transform.Find("Model(Yellow-MY)").gameObject;

		//인스펙터 창에서 색 지정하고 Play버튼 누르면 해당 색조건
		if(CM){
			Model_Basic_CM.SetActive(true);
		}
		else if(CY){
			Model_Basic_CY.SetActive(true);
		}
		else if(MY){
			Model_Basic_MY.SetActive(true);
		}
	}
	public void ColorChange(){
		//인스펙터 창에서 지정한 색 조건에 따라
		if(CM){
			DoColorChange("Blue","Red",Model_Basic_CM,Model_Cyan_CM,Model_Magenta_CM);
		}
		else if(CY){
			DoColorChange("Blue","Yellow",Model_Basic_CY,Model_Cyan_CY,Model_Yellow_CY);
		}
		else if(MY){
			DoColorChange("Red","Yellow",Model_Basic_MY,Model_Magenta_MY,Model_Yellow_MY);
		}
	}
	/// <summary>
	/// Each call steps the cycle basic, colour 1, basic, colour 2, basic. For CM, four calls give
	/// tags Blue, Untagged, Red, Untagged.
	/// </summary>
	private void DoColorChange(string _Color1, string _Color2, GameObject _BasicModel, GameObject _ColorModel1, GameObject _ColorModel2)
	{
		//기본 색 상태면
		if(BasicColor_Switch){
			//스위치가 off면 첫 번째 색으로
			if(!Color_Switch){
				//Switch on
				Color_Switch = true;
				//해당 오브젝트의 기본 모양 model off
				_BasicModel.SetActive(false);
				//해당 오브젝트의 컬러 모양 model on
				_ColorModel1.SetActive(true);
				//Tag를 첫 번째 색으로 해놓음
				this.gameObject.tag = _Color1;
				//false 처리, 다음에 무색 보여주기 위해 쓰임
				BasicColor_Switch = false;
			}//스위치가 on이면 두 번째 색으로
			else{
				//Switch off
				Color_Switch = false;
				//해당 오브젝트의 기본 모양 model off
				_BasicModel.SetActive(false);
				//해당 오브젝트의 컬러 모양 model on
				_ColorModel2.SetActive(true);
				//Tag를 두 번째 색으로 해놓음
				this.gameObject.tag = _Color2;
				//false 처리, 다음에 무색 보여주기 위해 쓰임
				BasicColor_Switch = false;
			}
		}
		//색이 바뀐 상태면 기본 상태로 돌림
		else{
			//해당 오브젝트의 기본 모양 model on
			_BasicModel.SetActive(true);
			//해당 오브젝트의 컬러 모양 model off
			_ColorModel1.SetActive(false);
			// Both colour models are turned off because the basic state does not record which one
			// was last shown.
			_ColorModel2.SetActive(false);
			//Tag 해제
			this.gameObject.tag = "Untagged";
			//true 처리, 기본 색 상태
			BasicColor_Switch = true;
		}
	}
}
