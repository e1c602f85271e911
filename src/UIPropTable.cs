/*
 * Drives a scrollable list of seven collapsible sections, each paired with a UIButtonTween and a
 * content GameObject. On enable it scrolls its parent draggable panel back to the start. In Update
 * it answers two static Global flags: one collapses every section and the other refreshes item
 * counts from stored data. The Table_ methods keep a single section open by playing the tween of
 * each other section whose content is active.
 */
using UnityEngine;

public class UIPropTable : MonoBehaviour {

	private Global myGlobal;
	
	private UIDraggablePanel mDrag;
	
	public UIButtonTween tweenC;
	public UIButtonTween tweenD;
	public UIButtonTween tweenF;
	public UIButtonTween tweenH;
	public UIButtonTween tweenI;
	public UIButtonTween tweenJ;
	public UIButtonTween tweenK;
	
	public GameObject tC;
	public GameObject tD;
	public GameObject tF;
	public GameObject tH;
	public GameObject tI;
	public GameObject tJ;
	public GameObject tK;
	
	public UILabel skillNum;
	public UILabel score3;
	public UILabel score5;
	public UILabel flyChi;
	public UILabel superChi;
	
	void Start () {	
		//得到Global对象
		myGlobal = GameObject.FindGameObjectWithTag("tag_GameManager").GetComponent<Global>();
	}
	
	void OnEnable(){
		// The panel lookup is cached after the first successful find; each enable then resets the
		// scroll position and pulls the content back inside bounds.
		if (mDrag == null){
			mDrag = NGUITools.FindInParents<UIDraggablePanel>(gameObject);
		}

		if (mDrag){
			mDrag.ResetPosition();
			mDrag.RestrictWithinBounds(true);
		}else{
			Debug.Log("mDrag is null");
		}
	}
	
	void Update () {

		// The flags are static, but they are only serviced once Start has found the Global
		// component.
		if (!myGlobal) return;
		//============
		if (Global.update_propTable){
			// Clearing the flag before acting makes the collapse run once per raise.
			Global.update_propTable=false;
			
			// Every tween is played forward and then all seven contents are forced inactive, so
			// the table ends fully collapsed whatever state each section was in.
			tweenC.Play(true);tweenD.Play(true);tweenF.Play(true);tweenH.Play(true);
			tweenI.Play(true);tweenJ.Play(true);tweenK.Play(true);
			
			NGUITools.SetActive(tC,false);
			NGUITools.SetActive(tD,false);
			NGUITools.SetActive(tF,false);
			NGUITools.SetActive(tH,false);
			NGUITools.SetActive(tI,false);
			NGUITools.SetActive(tJ,false);
			NGUITools.SetActive(tK,false);
		}
		
		
		//=========
		if (Global.update_propNum){
			Global.update_propNum=false;
			
			// Counts default to 0 when no value is stored; score3 and flyChi are not refreshed
			// here.
			skillNum.text=Global.data.DataReadInt("skillBook",0).ToString();
			score5.text=Global.data.DataReadInt("score5",0).ToString();
			superChi.text=Global.data.DataReadInt("longFly",0).ToString();
		}
		
		
	}

	//=====================
	private void Table_C(){

		// Leaves section C untouched and collapses the other six; Table_D through Table_K follow
		// the same pattern for their own letter.
		CloseTableD();		
		CloseTableF();
		CloseTableH();
		CloseTableI();
		CloseTableJ();
		CloseTableK();
		
	}
	
	//=====================
	private void Table_D(){

		CloseTableC();		
		CloseTableF();
		CloseTableH();
		CloseTableI();
		CloseTableJ();
		CloseTableK();
		
	}
	
	//=====================
	private void Table_F(){

		CloseTableC();		
		CloseTableD();
		CloseTableH();
		CloseTableI();
		CloseTableJ();
		CloseTableK();
	}
	
	//=====================
	private void Table_H(){

		CloseTableC();		
		CloseTableD();
		CloseTableF();
		CloseTableI();
		CloseTableJ();
		CloseTableK();
		
	}
	
	//=====================
	private void Table_I(){

		CloseTableC();		
		CloseTableD();
		CloseTableF();
		CloseTableH();
		CloseTableJ();
		CloseTableK();
		
	}
	
	//=====================
	private void Table_J(){

		CloseTableC();		
		CloseTableD();
		CloseTableF();
		CloseTableH();
		CloseTableI();
		CloseTableK();
		
	}
	
	//=====================
	private void Table_K(){

		CloseTableC();		
		CloseTableD();
		CloseTableF();
		CloseTableH();
		CloseTableI();
		CloseTableJ();
		
	}

	//===========================
	private void CloseTableC(){
		
		// active is the object's legacy active flag. A section whose content is already inactive
		// is skipped, so its tween is not replayed.
		if (tC.active){
			tweenC.Play(true);
		}
	}
	
	//=============
	private void CloseTableD(){
		if (tD.active){
			tweenD.Play(true);
		}
	}
	
	//==============
	private void CloseTableF(){
		if (tF.active){
			tweenF.Play(true);
		}
	}
	
	//===============
	private void CloseTableH(){
		if (tH.active){
			tweenH.Play(true);
		}
	}
	
	//================
	private void CloseTableI(){
		if (tI.active){
			tweenI.Play(true);
		}
	}
	
	//================
	private void CloseTableJ(){
		if (tJ.active){
			tweenJ.Play(true);
		}
	}
	
	//===============
	private void CloseTableK(){
		if (tK.active){
			tweenK.Play(true);
		}
	}
	
	
}
