/*
 * On Start, passes the x position through UIResolutionSet and can rescale the x scale, or both x
 * and y, with the same helper.
 */
using UnityEngine;

public class adjustToScreen : MonoBehaviour {
	public bool ShouldScale;
	public bool scalexy;
	void Awake() {


	}

	void Start()
	{
		transform.position = new Vector3(UIResolutionSet.newPosX(transform.position.x), transform.position.y, transform.position.z);
		
		// ShouldScale is checked first, so when both flags are set only x is scaled.
		if(ShouldScale){
			transform.localScale = new Vector3(UIResolutionSet.newScaleValue(transform.localScale.x), transform.localScale.y, transform.localScale.z);
		}
		
		else if(scalexy){
			transform.localScale = new Vector3(UIResolutionSet.newScaleValue(transform.localScale.x), UIResolutionSet.newScaleValue(transform.localScale.y), transform.localScale.z);
		}
	}

	// Update is called once per frame
	void Update () {
	
	}
}
