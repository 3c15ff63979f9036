/*
 * Moves and orients its object along a spline, advancing a parameter by speed per second and
 * wrapping it into the 0 to 1 range.
 */
using UnityEngine;

public class SplineAnimator : MonoBehaviour
{

	public Spline spline;
	public float offSet = 0;
	public float passedTime = 0.0f;
	public float speed = 1;
	public WrapMode wrapMode = WrapMode.Once;

	void FixedUpdate()
	{
		passedTime += Time.deltaTime * speed;
		transform.position = spline.GetPositionOnSpline( WrapValue( passedTime + offSet, 0.0f, 1.0f, wrapMode ) );
		transform.rotation = spline.GetOrientationOnSpline( WrapValue( passedTime + offSet, 0.0f, 1.0f, wrapMode ) );
	}

	/// <summary>
	/// Example with 1.25: Once and ClampForever give 1, Loop and Default give 0.25, PingPong gives
	/// 0.75, and any other mode returns the value unchanged.
	/// </summary>
	float WrapValue( float v, float start, float end, WrapMode wMode )
	{
		switch (wMode) {
		case WrapMode.Once:
		case WrapMode.ClampForever:
			return Mathf.Clamp( v, start, end );
		case WrapMode.Default:
		case WrapMode.Loop:
			return Mathf.Repeat( v, end - start ) + start;
		case WrapMode.PingPong:
			return Mathf.PingPong( v, end - start ) + start;
		default:
			return v;
		}
	}

}
