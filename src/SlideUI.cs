/*
 * Slides a UI element by tweening a Vector2 from its current anchoredPosition with iTween.ValueTo
 * and writing each value back in MoveCanvasElement.
 */
using UnityEngine;

public class SlideUI : MonoBehaviour 
{
	private RectTransform	 mRect_this;
	public iTween.EaseType	easeTypeSlide;
	public iTween.LoopType	looptypeSlide;

	// Use this for initialization
	void OnEnable () 
	{
		// Cached on enable, so the object must have been enabled before SetSlideValue is called.
		mRect_this = this.gameObject.GetComponent<RectTransform>();
	}

	void Start()
	{
	}

	public void SetSlideValue(float _time, float _delay, Vector3 _moveTo)
	{
		// The cast drops z, keeping only x and y as the anchored target.
		SlideUICall(_time, _delay, mRect_this, (Vector2)_moveTo);
	}

	public void SlideUICall(float animationTime, float animationDelay,RectTransform UIobject, Vector2 _targetPosition)
	{
		iTween.ValueTo(this.gameObject, iTween.Hash(
			"from",mRect_this.anchoredPosition,
			"to", _targetPosition,
			"time", animationTime,
			"delay", animationDelay,
			"onupdatetarget", this.gameObject,
			"onupdate", "MoveCanvasElement", "loopType", looptypeSlide, 
			"easeType",easeTypeSlide));
	}

	public void MoveCanvasElement(Vector2 position)	// Manually updates the position of the UI
	{
		mRect_this.anchoredPosition = position;
	}
}
