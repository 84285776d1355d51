/*
 * Each frame eases the object's local y back into the range 0 to highest, moving it by the
 * overshoot times 10 times the frame time.
 */
using UnityEngine;

public class SlideEffect : MonoBehaviour
{

	private Vector3 position;
	public float highest = 400;

	// Update is called once per frame
	void Update ()
	{
				if (transform.localPosition.y > highest) {
						position = transform.localPosition;
						// With y at 500, highest at 400 and a 0.02 s frame, the new y is 500 - 100
						// * 0.2 = 480.
						position.y -= (transform.localPosition.y - highest) * 10 * Time.deltaTime;
						transform.localPosition = position;
				} else if (transform.localPosition.y < 0) {
						position = transform.localPosition;
						position.y -= (transform.localPosition.y - 0) * 10 * Time.deltaTime;
						transform.localPosition = position;
				}
		}
}
