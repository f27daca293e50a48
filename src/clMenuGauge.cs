/*
 * Scales a sprite's transform along one axis to show a value from 0 to 1 as a filled bar. The
 * sprite is taken from the target object if one is set, otherwise from this object.
 */
using UnityEngine;

public class clMenuGauge : MonoBehaviour {
	
	
	public enum GAUGE_TYPE
	{
		HORIZONTAL
		,VERTICAL
	}
	public GameObject target;
	public GAUGE_TYPE gaugeType;
	
	public float scaleFull = 1.0f;
	public float scaleEmpty = 0.0f;
	public float value = 0.0f;
	
	private SpriteRenderer sprite;
	
	public bool debugPingPongValue;

	void Awake () {
		sprite = (target == null) ? gameObject.GetComponent<SpriteRenderer>() : target.GetComponent<SpriteRenderer>();
		if(sprite == null)
		{
			Debug.Log("ERROR: No target sprite assigned, or the gameobject does not have a sprite renderer component!");
		}
	}
	
	private void UpdateGauge()
	{
		// Maps value onto the scale range; for example, scaleEmpty 0.2, scaleFull 1 and value 0.5
		// give 0.6. The other two axes keep their current scale.
		float v = Mathf.Lerp(scaleEmpty, scaleFull, value);
		switch(gaugeType)
		{
			case GAUGE_TYPE.HORIZONTAL:
				sprite.transform.localScale = new Vector3(v
														, sprite.transform.localScale.y
														, sprite.transform.localScale.z);
			break;
			
			case GAUGE_TYPE.VERTICAL:
				sprite.transform.localScale = new Vector3(sprite.transform.localScale.x
														, v
														, sprite.transform.localScale.z);
			break;
		}
		
	}
	
	/// <summary>
	/// Clamps the input to 0 to 1, so 1.4 stores 1 and -0.2 stores 0. Writing the public value
	/// field directly skips UpdateGauge and leaves the sprite unchanged.
	/// </summary>
	public void SetValue(float val)
	{		
		if(val > 1.0f)
		{
			value = 1.0f;
		}
		else if(val < 0.0f)
		{
			value = 0.0f;
		}
		else
		{
			value = val;
		}
		
		UpdateGauge();

	}
	
	
}
