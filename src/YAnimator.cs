/*
 * Bobs its object up and down around its start position on a sine wave of height yOffset; speed π
 * gives a two-second period.
 */
using UnityEngine;

public class YAnimator : MonoBehaviour
{
	public float passedTime = 0.0f;
	public float yOffset;
	public float speed;
	private Vector3 normalPosition;

	void Start()
	{
		normalPosition = transform.position;
	}

	void Update()
	{
		passedTime += Time.deltaTime * speed;
		transform.position = normalPosition + Vector3.up * yOffset * Mathf.Sin( passedTime );
	}

}
