/*
 * Keeps the task table to the daily tasks still open. When Global.update_TaskTable is set, as on
 * enable, each task whose stored done flag is set is hidden, each open one is shown, and the
 * UITable is told to reposition.
 */
using UnityEngine;

public class UITableTask : MonoBehaviour {
	
	public GameObject task1;
	public GameObject task2;
	public GameObject task3;
	
	private UITable myTable;

	void Start () {
		myTable = transform.GetComponent<UITable>();
	}
	
	void OnEnable(){
		Global.update_TaskTable = true;	
	}
	
	void Update () {
	    if(Global.update_TaskTable)
		{
			Global.update_TaskTable = false;
			if(Global.data.DataReadBool("task01",false)){
				NGUITools.SetActive(task1,false);
				myTable.repositionNow = true;
			}
			else{
				// An open task asks for a reposition only if it had been hidden, so unchanged rows
				// cause no relayout.
				if(!task1.active){
					NGUITools.SetActive(task1,true);
					myTable.repositionNow = true;
				}
			}
			
			if(Global.data.DataReadBool("task02",false)){
				NGUITools.SetActive(task2,false);
				myTable.repositionNow = true;
			}
			else{
				if(!task2.active){
					NGUITools.SetActive(task2,true);
					myTable.repositionNow = true;
				}
			}
			
			if(Global.data.DataReadBool("task03",false)){
				NGUITools.SetActive(task3,false);
				myTable.repositionNow = true;
			}
			else{
				if(!task3.active){
					NGUITools.SetActive(task3,true);	
					myTable.repositionNow = true;
				}
			}
		}
	}
}
