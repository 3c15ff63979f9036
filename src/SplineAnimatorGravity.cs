/*
 * Pushes its rigidbody along the vector that GetShortestConnection returns, with a force that
 * falls off with the square of that vector's length.
 */
using UnityEngine;

public class SplineAnimatorGravity : MonoBehaviour
{
	public Spline spline;
	public float gravityConstant = 9.81f;
	public int iterations = 5;

	void FixedUpdate()
	{

		if ( rigidbody == null || spline == null )
			return;

		//formula fizica // newtons law
		Vector3 gravityVector = spline.GetShortestConnection( rigidbody.position, iterations );
		// Scaling the vector by its length to the power minus three leaves a strength of constant
		// times mass over length squared; length 2 and mass 1 give about 2.45.
		rigidbody.AddForce( gravityVector * ( Mathf.Pow( gravityVector.magnitude, -3 ) * gravityConstant * rigidbody.mass ) );
	}
}
