using UnityEngine;

/// <summary>
/// Part of the ad test screen; its members stand in NewBehaviourScript.cs.
/// </summary>
[System.Serializable]
public partial class NewBehaviourScript : MonoBehaviour {
}
