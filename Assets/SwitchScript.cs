/*
 * Swaps the ArcherEnemy between patrol and AI behaviour on Invoke timers. One second after Start,
 * ReverseScriptSwitch turns patrol on and schedules ScriptSwitch four seconds later. ScriptSwitch
 * turns the AI on and schedules the reverse eight seconds later, so the cycle repeats while
 * ArcherEnemy exists.
 */
using UnityEngine;

[System.Serializable]
public class SwitchScript : MonoBehaviour {

	public GameObject ArcherEnemy;
	[System.NonSerialized]
	public static bool isSwitch;

	// Use this for initialization
	public void Start () 
	{
		Invoke ("ReverseScriptSwitch", 1);
	}
	
	// Update is called once per frame
	public void Update () 
	{
		if(gameObject.animation.IsPlaying("ARCH_Dying"))
		{
			// Cancelling both pending calls ends the cycle once this object plays its dying
			// animation.
			CancelInvoke ("ReverseScriptSwitch");
			CancelInvoke ("ScriptSwitch");
		}
	}


	public void ScriptSwitch()
	{
	
		if(ArcherEnemy!=null)
		{
		    ((PatrolBehaviornew)ArcherEnemy.GetComponent(typeof(PatrolBehaviornew))).enabled=false;
			((ArcherEnemyAI)ArcherEnemy.GetComponent(typeof(ArcherEnemyAI))).enabled=true;
			Invoke("ReverseScriptSwitch", 8);
		}
	}

	public void ReverseScriptSwitch()
	{
		if(ArcherEnemy!=null)
		{
			ArcherEnemy.animation.CrossFade("ARCH_Run", 0.2f, PlayMode.StopAll);
			((ArcherEnemyAI)ArcherEnemy.GetComponent(typeof(ArcherEnemyAI))).enabled=false;
			((PatrolBehaviornew)ArcherEnemy.GetComponent(typeof(PatrolBehaviornew))).enabled=true;
			Invoke("ScriptSwitch", 4);
		}


	}

}
