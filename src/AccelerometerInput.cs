/*
 * Moves the object each frame from device tilt (Input.acceleration). With isHorizontal set, it
 * moves along world x within minX and maxX. With isVertical set, it moves by the y and z tilt,
 * limited by minY and maxY.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class AccelerometerInput : MonoBehaviour
{
		public bool isHorizontal;
		public float minX;
		public float maxX;

		public bool isVertical;
		public float minY;
		public float maxY;

		public float speed;

		void Update ()
		{		
			if (isHorizontal) {
					// Inside the open range, tilt steers the object at speed per second. At or
					// past a limit, tilt is ignored and the object creeps back at 0.5 units per
					// second; for example, at x = minX it moves right.
					if (gameObject.transform.position.x > minX && gameObject.transform.position.x < maxX) {
									transform.Translate (Input.acceleration.x * Time.deltaTime * speed, 0, 0, Space.World);
					} else {
							if (gameObject.transform.position.x <= minX) {
									transform.Translate (0.5f * Time.deltaTime, 0, 0, Space.World);
							} else {
								transform.Translate(-0.5f*Time.deltaTime,0,0, Space.World);
							}
					}
			}
			if (isVertical) {
					// Above minY tilt may move it down, below maxY up: once a frame, and never
					// further past a limit.
					if (gameObject.transform.position.y > minY && Input.acceleration.y < 0) {
							transform.Translate (0, Input.acceleration.y, -Input.acceleration.z);
							
					}
					if (gameObject.transform.position.y < maxY && Input.acceleration.y > 0) {
							transform.Translate (0, Input.acceleration.y, -Input.acceleration.z);
					}
			}
		}
}
