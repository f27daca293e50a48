/*
 * Scrolls a row or column of blocks by touch or mouse drag and settles on one block. Every block
 * is a child of a generated cursor object. A drag moves the cursor along one axis; on release the
 * cursor eases toward the negated layout position of a chosen block, so that block lands at this
 * control's origin. UpdateBlockOffsets lays out the blocks and derives the travel bounds,
 * GetNearestIndex and momentum choose where to settle, and UpdateBlockScales shrinks or hides
 * blocks by their distance from a pivot. A static grip flag, shared by all instances, limits hit
 * tests to the SwipeControl layer while any control is held.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The required BoxCollider2D is the collider that the touch and mouse hit tests compare against.
/// </summary>
[RequireComponent(typeof(BoxCollider2D))]
public class clSwipeControl : MonoBehaviour {

	/// <summary>
	/// Selects the axis. False lays blocks out rightward along x and true lays them downward along
	/// y; dragging, bounds, capping and fling all branch on it.
	/// </summary>
	[HideInInspector] public bool verticalControl;
	[HideInInspector] public bool touchEventsEnabled;
	[HideInInspector] public string touchDownNotification;
	[HideInInspector] public string touchUpNotification;
	[HideInInspector] public bool isInputEnabled = true;
	[HideInInspector] public Vector2 blockSize;
	[HideInInspector] public Vector2 blockSpacing;
	
	
	/// <summary>
	/// hintMinIndex and hintMaxIndex narrow the cursor bounds to that block range, clamped to the
	/// last block. A value of zero leaves the matching bound at the first or last block.
	/// </summary>
	[HideInInspector] public int hintMinIndex;
	[HideInInspector] public int hintMaxIndex;
	/// <summary>
	/// How far, in cursor local units, a drag may pass a bound before CapCursorPositionVector stops
	/// it.
	/// </summary>
	[HideInInspector] public float overSwipeTolerance = 1.0f;
	/// <summary>
	/// Cursor units per drag unit. Awake rescales it by 768 / Screen.height, so on a screen 1536
	/// pixels tall 0.01 becomes 0.005.
	/// </summary>
	[HideInInspector] public float screenToSwipeRatio = 0.01f;
	/// <summary>
	/// Multiplied into momentum on every drag frame, so without new movement it fades as 0.85,
	/// 0.72, 0.61 over successive frames.
	/// </summary>
	[HideInInspector] public float momentumDecay = 0.85f;
	[HideInInspector] public float momentumAcc = 0.0001f;
	/// <summary>
	/// Only the vertical release branch uses this factor to turn momentum into extra blocks to
	/// skip.
	/// </summary>
	[HideInInspector] public float momentumIndexFlingMultiplier = 0.005f;
	/// <summary>
	/// The starting easing rate, as a fraction of the remaining gap per second. It grows by
	/// autoControlAccelFactor each second, and the cursor snaps once it is within
	/// autoControlSnapDistance of the target.
	/// </summary>
	[HideInInspector] public float autoControlMaxSpeed = 7;
	[HideInInspector] public float autoControlAccelFactor = 0.5f;
	[HideInInspector] public float autoControlSnapDistance = 0.008f;



	/// <summary>
	/// Offset from this control's position to the point that block scaling measures from.
	/// scaleDownDistance and scaleInvisibleDistance are distances from that point along the
	/// control's axis.
	/// </summary>
	[HideInInspector] public Vector2 scalePivotOffset = Vector2.zero;
	[HideInInspector] public float scaleDownDistance = 4;
	[HideInInspector] public float scaleInvisibleDistance = 5;

	public enum SCALE_MODE
	{
		SCALE_DEFAULT, // scale down from the middle
		SCALE_BORDER,
		SCALE_NONE
	};

	public SCALE_MODE scaleMode;

	public bool showSceneViewGizmos = true;

	/// <summary>
	/// List order sets each block's layout position and index, and every lookup indexes by that
	/// order.
	/// </summary>
	public List<clSwipeControlBlock> blocks;

	/// <summary>
	/// Static query of the shared grip flag, which is set while a control is being dragged.
	/// </summary>
	public static bool SwipeControlHasInputLock(){
		
		// is set to false when this controller is destroyed.
		if (lastKnownInstance == null) {
			swipeControlHasGrip = false;
		}
		
		return swipeControlHasGrip;
	}
	
	private Camera pCamera;
	
	private GameObject cursor;
	private bool isRollOverStateOn;
	
	/// <summary>
	/// True while code eases the cursor toward cursorTargetPosition instead of letting it follow
	/// the drag. A new press turns it off.
	/// </summary>
	private bool cursorAutoControl;
	/// <summary>
	/// True once easing has snapped onto its target. Block scaling and activeIndex polling only run
	/// while this is false.
	/// </summary>
	public 	bool isIdle;
	
	/// <summary>
	/// Travel bounds for the cursor's local position on the active axis. Horizontally, cursorMax is
	/// the upper bound (the first block, 0 by default) and cursorMin the lower one. Vertically the
	/// roles swap because blocks run downward, so cursorMax is the lower value.
	/// </summary>
	private float cursorMax;
	private float cursorMin;
	
	private Vector2 lastScreenTouchPosition;
	/// <summary>
	/// Signed drag speed. It builds up while dragging and is read once on release to push the
	/// chosen index further.
	/// </summary>
	private float momentum;
	private Vector3 cursorTargetPosition;
	private Vector3 cursorTargetVelocity;
	private float smoothDampVelocity;
	private float autoControlCurrentSpeed;
	
	private float poolActiveIndexIntervalAcc;
	
	/// <summary>
	/// Index of the block nearest the origin. It is updated when easing settles and, if
	/// poolActiveIndex is set, every 0.05 seconds while moving.
	/// </summary>
	public int activeIndex;
	public bool poolActiveIndex;
	
	/// <summary>
	/// Shared by all instances. It is set while any control is touched and cleared only by the
	/// control whose rollover state ends.
	/// </summary>
	private static bool swipeControlHasGrip;
	/// <summary>
	/// The most recently awakened control. SwipeControlHasInputLock uses it to notice when that
	/// control is destroyed.
	/// </summary>
	private static clSwipeControl lastKnownInstance = null;
	private int layerMaskSwipeControl;
	
	void Awake(){
		
		pCamera = clMenuManager.GetInstance().pMenuCameraObject;
		if (pCamera == null) {
			Debug.Log("ERROR: No Menu Camera Found!");
		}
		
		isRollOverStateOn = false;
		cursorAutoControl = false;
		isIdle = true;
		
		// Every block becomes a child of this object, so moving its local position scrolls all of
		// them together.
		cursor = new GameObject("Cursor");
		cursor.transform.parent = transform;
		cursor.transform.localPosition = Vector3.zero;
				
		screenToSwipeRatio *= 768.0f / Screen.height;
		
		int i = 0;
		// Blocks assigned in the inspector get the control's blockSize and sequential indices
		// before layout.
		foreach(clSwipeControlBlock block in blocks){
			block.blockSize = blockSize;
			block.index = i++;
			GameObject go = block.gameObject;
			go.transform.parent = cursor.transform;
		}
		
		UpdateBlockOffsets();
		
		activeIndex = 0;
		
		poolActiveIndexIntervalAcc = 0;
		
		// While the grip is held, hit tests only look at this layer, so the control's own object
		// is placed on it.
		int layer = LayerMask.NameToLayer("SwipeControl");
		gameObject.layer = layer;
		layerMaskSwipeControl = 1 << layer;
		
		lastKnownInstance = this;
	}
	
	/// <summary>
	/// Places each block one step after the previous one: rightward by blockSize.x plus spacing, or
	/// downward by blockSize.y plus spacing. Each position is stored as originalPosition, and
	/// cursorMax and cursorMin are then derived from the last step size. Example: 5 blocks 2 wide
	/// with 0.5 spacing sit at x 0, 2.5, 5, 7.5 and 10, giving cursorMax 0 and cursorMin -10; with
	/// hintMinIndex 1 and hintMaxIndex 3 the bounds become -2.5 and -7.5.
	/// </summary>
	private void UpdateBlockOffsets(){
		
		float offset = 0.0f;
		float offset2 = 0.0f;

		float advance = 0.0f;
		float advance2 = 0.0f;

		foreach(clSwipeControlBlock block in blocks){			
	        advance = (verticalControl ? 0 : block.blockSize.x + blockSpacing.x);
		    advance2 = (verticalControl ? block.blockSize.y + blockSpacing.y: 0);
		
			Vector3 pos = new Vector3(offset ,offset2, block.transform.localPosition.z);
			block.transform.localPosition = pos;
			block.originalPosition = pos;
			
			offset += advance;
			offset2 -= advance2;
		}
		
		if (hintMinIndex != 0) {
			cursorMax = 0.0f;
			if (!verticalControl) {
				cursorMax = -advance * (hintMinIndex >= blocks.Count - 1 ? blocks.Count - 1 : hintMinIndex);
			} else {
				cursorMax = advance2 * (hintMinIndex >= blocks.Count - 1 ? blocks.Count - 1 : hintMinIndex);
			}
		} else {
			cursorMax = 0;
		}
		
		if(blocks.Count > 0){
			if(hintMaxIndex > 0){
				if (verticalControl) {
					cursorMin = advance2 * (hintMaxIndex >= blocks.Count - 1 ? blocks.Count - 1 : hintMaxIndex);
				} else {
					cursorMin = -advance * (hintMaxIndex >= blocks.Count - 1 ? blocks.Count - 1 : hintMaxIndex);
				}
			} else {
				// By now offset equals count times advance, so horizontally this is
				// -(count-1)*advance, the last block's negated position. Vertically offset2 is
				// -count*advance2, which gives +(count-1)*advance2.
				cursorMin = (verticalControl ? -(offset2 + advance2) : -(offset - advance));
			}
		}else{
			cursorMin = 0;
		}
	}
	
	/// <summary>
	/// Measures each block's world distance from the pivot along the axis and hides any block
	/// beyond scaleInvisibleDistance. SCALE_DEFAULT scales from 1 at the pivot to 0.5 at
	/// scaleDownDistance and on to 0 at scaleInvisibleDistance; with 4 and 5, a distance of 2 gives
	/// 0.75 and 4.5 gives 0.25. SCALE_BORDER keeps full size inside scaleDownDistance and shrinks
	/// from 1 to 0 across the outer band. The 0.0001 divisors stop a zero-width band from dividing
	/// by zero.
	/// </summary>
	private void UpdateBlockScales(){
		
		float distance = 0.0f;
		foreach(clSwipeControlBlock block in blocks){			
			distance = 0;
			
			if(!verticalControl){
				distance = Mathf.Abs(
					(scalePivotOffset.x + transform.position.x) - block.transform.position.x);
			}else{
				distance = Mathf.Abs(
					(scalePivotOffset.y + transform.position.y) - block.transform.position.y);
			}
			
			if(distance > scaleInvisibleDistance){
				// hide
				block.gameObject.SetActive(false);
			}else{
				// show
				block.gameObject.SetActive(true);

				if(scaleMode == SCALE_MODE.SCALE_DEFAULT){
					if(distance > scaleDownDistance){
						// scale for small items
						float scaleValue = 1.0f - 
							((distance - scaleDownDistance) / 
							(scaleInvisibleDistance - scaleDownDistance == 0.0f ? 0.0001f : scaleInvisibleDistance - scaleDownDistance));
						block.transform.localScale = Vector3.Lerp (Vector3.zero, new Vector3(0.5f, 0.5f, 0.5f), scaleValue);
					}else{
						// scale for big items
						float scaleValue = 1.0f - (distance / (scaleDownDistance == 0.0f ? 0.0001f : scaleDownDistance));
						block.transform.localScale = Vector3.Lerp (new Vector3(0.5f, 0.5f, 0.5f), Vector3.one, scaleValue);
					}
				}

				if(scaleMode == SCALE_MODE.SCALE_BORDER){
					if (distance > scaleDownDistance) {
						// scale for small items
						float scaleValue = 1.0f -
							((distance - scaleDownDistance) /
							(scaleInvisibleDistance - scaleDownDistance == 0.0f ? 0.0001f : scaleInvisibleDistance - scaleDownDistance));
						
						block.transform.localScale = Vector3.Lerp (Vector3.zero, Vector3.one, scaleValue);
					} else {
						block.transform.localScale = Vector3.one;
					}
				}
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
		
		if(!isInputEnabled){
			return;
		}
		
		bool isOn = false;
		bool isDown = false;
		Vector2 touchPos = Vector2.zero;
		
		// Only the first touch is read. A touch counts as on this control when the collider
		// returned for its point is this control's own; while any control holds the grip, the
		// lookup only considers the SwipeControl layer.
		if(Input.touchCount > 0)
		{
			Touch touch = Input.GetTouch(0);
			touchPos = touch.position;
			Vector3 worldPosition = pCamera.ScreenToWorldPoint(touch.position);
			Vector2 flatWorldPosition = new Vector2(worldPosition.x, worldPosition.y);
			
			if (swipeControlHasGrip)
			{
				if(GetComponent<Collider2D>() == Physics2D.OverlapPoint(flatWorldPosition, layerMaskSwipeControl))
				{
					// isDown marks the release frame of a touch that is still over the control,
					// and it drives the touch-up notification.
					if(touch.phase == TouchPhase.Ended)
					{
						isDown = true;
					}
					isOn = true;
				}
			}else{
				if(GetComponent<Collider2D>() == Physics2D.OverlapPoint(flatWorldPosition))
				{
					if(touch.phase == TouchPhase.Ended)
					{
						isDown = true;
					}
					isOn = true;
				}
			}
		}
		
		// On desktop, holding Fire1 acts like a touch but never sets isDown, so mouse input posts
		// no touch-up notification.
		if (SystemInfo.deviceType == DeviceType.Desktop && Input.GetButton("Fire1"))
		{
			touchPos = Input.mousePosition;
			Vector3 worldPosition = pCamera.ScreenToWorldPoint(Input.mousePosition);
			Vector2 flatWorldPosition = new Vector2(worldPosition.x, worldPosition.y);
			
			if (swipeControlHasGrip)
			{
				if(GetComponent<Collider2D>() == Physics2D.OverlapPoint(flatWorldPosition, layerMaskSwipeControl))
				{
					isOn = true;
				}
			}else{
				if(GetComponent<Collider2D>() == Physics2D.OverlapPoint(flatWorldPosition))
				{
					isOn = true;
				}
			}
		}
		
		// A screen pixel position is converted into this control's local space, which the drag does
		// not move. Only deltas between frames are used, so the constant offset cancels out.
		touchPos =  transform.InverseTransformPoint(touchPos);
			
		if(isOn){
			
			swipeControlHasGrip = true;
			
			// On the first frame over the control, any easing stops, a drag starts from this
			// position, and the touch-down notification is posted.
			if(!isRollOverStateOn){
				isRollOverStateOn = true;
				cursorAutoControl = false;
				isIdle = false;
				lastScreenTouchPosition = touchPos;
				
				if(touchEventsEnabled){
					if(!string.IsNullOrEmpty(touchDownNotification)){
						clNotificationCenter.PostNotification(this, touchDownNotification);
					}
				}
			}else{
				if(isDown){
					if(touchEventsEnabled){
						if(!string.IsNullOrEmpty(touchUpNotification)){
							clNotificationCenter.PostNotification(this, touchUpNotification);
						}
					}
				}
			}
		}else{
			// Only the control that held the grip lets it go, so an untouched one cannot clear it.
			if(isRollOverStateOn){
				isRollOverStateOn = false;
				swipeControlHasGrip = false;
			}
		}
		
		// Each frame the cursor covers autoControlCurrentSpeed times deltaTime of the remaining
		// gap; at speed 7 and 60 frames per second that is about 11.7 percent. The speed keeps
		// growing and the position stays capped. On snapping, the cursor goes idle and activeIndex
		// is set.
		if(cursorAutoControl){
			if (!isIdle) {
				
				Vector2 currentCursorPos = cursor.transform.localPosition;
				if (!verticalControl) {
					currentCursorPos.x += (cursorTargetPosition.x - currentCursorPos.x) * autoControlCurrentSpeed * Time.deltaTime;
					if (Mathf.Abs(cursorTargetPosition.x - currentCursorPos.x) < autoControlSnapDistance) {
						currentCursorPos.x = cursorTargetPosition.x;
						isIdle = true;
						activeIndex = GetNearestIndex();
					}
				} else {					
					currentCursorPos.y += (cursorTargetPosition.y - currentCursorPos.y) * autoControlCurrentSpeed * Time.deltaTime;
					if (Mathf.Abs(cursorTargetPosition.y - currentCursorPos.y) < autoControlSnapDistance) {
						currentCursorPos.y = cursorTargetPosition.y;
						isIdle = true;
						activeIndex = GetNearestIndex();
					}
				}

				CapCursorPositionVector(ref currentCursorPos);
				
				autoControlCurrentSpeed += autoControlAccelFactor * Time.deltaTime;
				
				cursor.transform.localPosition = currentCursorPos;
			}
		}else{
			
			// pressing down and moving
			if (isRollOverStateOn) {
				// The delta is in this control's local units. Its off-axis part is dropped, so a
				// drag only scrolls along the control's axis.
				Vector2 delta = touchPos - lastScreenTouchPosition;

				// lock mouse axis
                if (verticalControl) {
                    delta.x = 0;
                } else {
                    delta.y = 0;
                }

                // Momentum adds the per-second drag speed times momentumAcc and then decays by
                // momentumDecay. A 10-unit drag in a 1/60 second frame adds 600 x 0.0001 = 0.06
                // before decay. Dragging right or up gives positive momentum.
                Vector2 cursorPos = cursor.transform.localPosition;

				// translate screen movement into mouse
				cursorPos += delta * screenToSwipeRatio;
				
				// Apply velocity inertia
				momentum += ((delta.x + delta.y) / (Time.deltaTime == 0.0f ? 0.0001f : Time.deltaTime)) * momentumAcc;
				
				// Damping
				momentum *= momentumDecay;
				
				// recap cursor movement
				CapCursorPositionVector(ref cursorPos);
				
				cursor.transform.localPosition = cursorPos;
				// Updated on every drag frame, so the next delta covers exactly one frame.
				lastScreenTouchPosition = touchPos;
				
			} else{//if releasing
				
				// Runs once after a drag ends, and also at startup and after SnapToBlockIndex,
				// since both leave cursorAutoControl off. Past a bound, the cursor eases back to
				// the first or last block; otherwise it picks the nearest block and moves on by a
				// momentum-based count, clamped to the list.
				Vector2 currentCursorPos = cursor.transform.localPosition;
				
				if(!verticalControl){
					if (currentCursorPos.x > cursorMax) {
						TravelToBlockIndex(0);
					}else if (currentCursorPos.x < cursorMin) {
						TravelToBlockIndex(blocks.Count - 1);
					}else {
						int idx = GetNearestIndex();
																		
						float tVel = Mathf.Abs(momentum);
						// Horizontally the count is round(|momentum| x 2), a fixed factor.
						// Momentum of -0.8 gives 2, so from nearest index 1 the target is 3.
						// Negative momentum (a leftward drag) moves to higher indices because
						// later blocks lie to the right.
						int tVel2 = Mathf.RoundToInt(tVel * 10 / 5);
						
						// smoother gdc
						if (momentum < 0) {
							idx += tVel2;
						}else{
							idx -= tVel2;
						}
						
						if (idx < 0) {
							idx = 0;
						}
						if (idx >= blocks.Count) {
							idx = blocks.Count - 1;
						}
						
						TravelToBlockIndex(idx);
					}
				}else{
					// Vertically the comparisons flip because cursorMax is the lower bound here.
					if (currentCursorPos.y < cursorMax) {
						TravelToBlockIndex(0);
					}else if (currentCursorPos.y > cursorMin) {
						TravelToBlockIndex(blocks.Count - 1);
					}else {
						int idx = GetNearestIndex();
										
						float tVel = Mathf.Abs(momentum);
						// Here the count uses momentumIndexFlingMultiplier. With 0.005, a momentum
						// of 40 gives round(2) = 2 extra blocks, and positive momentum (an upward
						// drag) moves to higher indices.
						int tVel2 = Mathf.RoundToInt(tVel * 10 * momentumIndexFlingMultiplier);
						
						// smoother gdc
						if (momentum > 0) {
							idx += tVel2;
						}else{
							idx -= tVel2;
						}
						
						
						if (idx < 0) {
							idx = 0;
						}
						if (idx >= blocks.Count) {
							idx = blocks.Count - 1;
						}
						
						TravelToBlockIndex(idx);
					}
				}
				
				cursorAutoControl = true;
			}
		}
		// Polls the nearest block while the cursor moves, at most once every 0.05 seconds.
		if(poolActiveIndex && !isIdle){
			poolActiveIndexIntervalAcc += Time.deltaTime;
			if(poolActiveIndexIntervalAcc > 0.05f){
				poolActiveIndexIntervalAcc = 0.0f;
				activeIndex = GetNearestIndex();	
			}
		}
		
		// Scaling only runs while the cursor moves, so blocks keep their last scale once it is
		// idle.
		if(scaleMode != SCALE_MODE.SCALE_NONE){
			if(!isIdle){
				UpdateBlockScales();
			}			
		}
	}
	
	/// <summary>
	/// Lets the cursor pass each bound by overSwipeTolerance and zeroes momentum when it reaches
	/// that limit. The vertical checks are mirrored because the bounds are swapped on that axis.
	/// </summary>
	private void  CapCursorPositionVector(ref Vector2 cursorPos){
		if (!verticalControl) {
			if (cursorPos.x > cursorMax + overSwipeTolerance) {
				cursorPos.x = cursorMax + overSwipeTolerance;
				momentum = 0.0f;
			}
			if (cursorPos.x < cursorMin - overSwipeTolerance) {
				cursorPos.x = cursorMin - overSwipeTolerance;
				momentum = 0.0f;
			}
		} else {
			if (cursorPos.y < cursorMax - overSwipeTolerance) {
				cursorPos.y = cursorMax - overSwipeTolerance;
				momentum = 0.0f;
			}
			if (cursorPos.y > cursorMin + overSwipeTolerance) {
				cursorPos.y = cursorMin + overSwipeTolerance;
				momentum = 0.0f;
			}
		}
	}
	
	/// <summary>
	/// Returns the block whose world position along the axis is closest to this control's, or -1
	/// when there are no blocks. On a tie the lower index wins.
	/// </summary>
	private int GetNearestIndex(){
		if(blocks.Count > 0){
			float minDistance = 1000000000;
			int index = -1;
			for(int i = 0; i < blocks.Count; i++){
				if(!verticalControl){
					float dist = Mathf.Abs(transform.position.x - blocks[i].transform.position.x);
					if (dist < minDistance) {
						minDistance = dist;
						index = i;
					}
				}else{
					float dist = Mathf.Abs(transform.position.y - blocks[i].transform.position.y);
					if (dist < minDistance) {
						minDistance = dist;
						index = i;
					}
				}
			}
			return index;
		}
		
		return -1;
	}
	
	/// <summary>
	/// Draws the scale pivot with its scale-down and invisible squares in yellow, the block size
	/// and block pitch in magenta and white, and the cursor and its two bounds in red.
	/// </summary>
	void OnDrawGizmosSelected () {
		
		if(!showSceneViewGizmos){
			return;
		}
		
		Vector2 pos = transform.position;
		pos += scalePivotOffset;
		Vector3 vec = new Vector3(0.2f, 0.2f, 0.2f);
		
		Gizmos.color = Color.yellow;
		
		Gizmos.DrawWireCube(pos, vec);
		
		Gizmos.DrawWireCube(pos, new Vector3(scaleDownDistance * 2, scaleDownDistance * 2, 0));
		
		Gizmos.DrawWireCube(pos, new Vector3(scaleInvisibleDistance * 2, scaleInvisibleDistance * 2, 0));
		
		
		pos = transform.position;
		Gizmos.color = Color.magenta;	
		Gizmos.DrawWireCube(pos, blockSize);
		
		Gizmos.color = Color.white;
		Gizmos.DrawWireCube(pos, new Vector2(blockSize.x + blockSpacing.x, blockSize.y + blockSpacing.y));
		
		if(cursor != null){
			Gizmos.color = Color.red;
			Gizmos.DrawWireCube(cursor.transform.position, vec);
			
			Gizmos.DrawWireSphere(new Vector3(verticalControl ? 0.0f : cursorMax, verticalControl ? cursorMax : 0.0f, cursor.transform.position.z), 0.5f);
			Gizmos.DrawWireSphere(new Vector3(verticalControl ? 0.0f : cursorMin, verticalControl ? cursorMin : 0.0f, cursor.transform.position.z), 0.5f);
		}
	}
		
	/// <summary>
	/// Targets the negated layout position, which puts that block at this control's origin;
	/// out-of-range indices are ignored. When hint indices are set, the target is clamped into the
	/// bounds. Easing restarts at autoControlMaxSpeed.
	/// </summary>
	public void TravelToBlockIndex(int idx){
		if (idx >= 0 && idx < blocks.Count) {
			cursorTargetPosition = -blocks[idx].originalPosition;
			
			if(hintMaxIndex != 0 || hintMinIndex != 0){
				if(!verticalControl){
					if(cursorTargetPosition.x > cursorMax){
						cursorTargetPosition.x = cursorMax;
						momentum = 0.0f;
					}
					if(cursorTargetPosition.x < cursorMin){
						cursorTargetPosition.x = cursorMin;
						momentum = 0.0f;
					}
				}else{
					if(cursorTargetPosition.y < cursorMax){
						cursorTargetPosition.y = cursorMax;
						momentum = 0.0f;
					}
					if(cursorTargetPosition.y > cursorMin){
						cursorTargetPosition.y = cursorMin;
						momentum = 0.0f;
					}
				}
			}
			cursorAutoControl = true;
			isIdle = false;
			autoControlCurrentSpeed = autoControlMaxSpeed;
		}
	}
	
	/// <summary>
	/// Jumps straight to the block without easing. cursorAutoControl is left off, so when no touch
	/// is held the next Update runs the release branch from this spot.
	/// </summary>
	public void SnapToBlockIndex(int idx){
		
		if (idx >= 0 && idx < blocks.Count) {
			cursorTargetPosition = -blocks[idx].originalPosition;
			cursor.transform.localPosition = cursorTargetPosition;
			
			cursorAutoControl = false;
		}
		
	}
	
	/// <summary>
	/// Creates an empty block at the end of the list, sized and indexed like the others, then
	/// reruns layout so its position and the bounds include it. It needs cursor, so call it only
	/// after Awake.
	/// </summary>
	public clSwipeControlBlock AppendBlock(){
		int i = blocks.Count;
		
		GameObject go = new GameObject("SwipeBlock" + i.ToString());
		clSwipeControlBlock block = go.AddComponent<clSwipeControlBlock>();
		if (block == null) {
			Debug.Log("ERROR: Unable to attach swipe control block script do block: " + go.name);
			return null;
		}
		
		block.blockSize = blockSize;
		block.index = blocks.Count;
		go.transform.parent = cursor.transform;
		
		blocks.Add(block);
		
		UpdateBlockOffsets();
		
		return block;
	}
	
	/// <summary>
	/// Works like AppendBlock for an existing object, which must already carry a
	/// clSwipeControlBlock. A null object or a missing component returns null without changing the
	/// list.
	/// </summary>
	public clSwipeControlBlock AppendCustomBlock(GameObject vGo){
		if (vGo == null) {
			Debug.Log("ERROR: Cannot add a null object to the swipe control!");	
			return null;
		}
		
		clSwipeControlBlock block = vGo.GetComponent<clSwipeControlBlock>();
		if (block == null) {
			Debug.Log("ERROR: Unable to get swipe control block script from object: " + vGo.name);
			return null;
		}
		
		block.blockSize = blockSize;
		block.index = blocks.Count;
		vGo.transform.parent = cursor.transform;
		
		blocks.Add(block);
		
		UpdateBlockOffsets();
		
		return block;
	}
	
	public int GetActiveIndex(){
		return activeIndex;
	}
}
