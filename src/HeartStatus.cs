using UnityEngine;

[System.Serializable]
public class HeartStatus : MonoBehaviour {
	/// <summary>
	/// Holds the position from the most recent Update.
	/// </summary>
	Vector3 lastPosition;
	 
	public HeartStatus () {
		lastPosition = new Vector3 ();
	}

	// Use this for initialization
	public virtual void Start () {
	}

	// Update is called once per frame
	public virtual void Update () {
		lastPosition = this.transform.position;
	}
}
