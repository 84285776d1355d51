/*
 * Draws a wire from a piece while the mouse button is held, and tries to connect it when the
 * button is released. Each frame it turns the pointer's offset from the owner into one of four
 * directions. It stretches the wire toward the pointer along that direction's line, stopping at
 * the neighbouring piece, and keeps a point light at the tip. On release it checks crossing wires
 * and the target's tag and number, may call the owner's OnConnected, then destroys the light and
 * itself. OnStart must set the owner before Update runs.
 */
using UnityEngine;

public class DrawLine : MonoBehaviour 
{
	public LightenUpObject owner;
	private Vector2 deltaPicker;
	private Vector2 scale;
	private Vector2 sv2;
	private GameObject go;
	public static GameObject justOne;

	private bool isX;
	private bool isUpper;
	private bool isConnect;
	
	private GameObject pointLight;

	void Start ()
	{
		// Start runs before the first Update, so pointLight exists when Update moves it. The
		// light's size is twice the wire's width.
		pointLight = Instantiate (GameController.main.pointLightPrefab);
		pointLight.transform.localScale = new Vector2 (GameController.scale * 10, GameController.scale * 10);
	}

	public void OnStart (LightenUpObject owner)
	{
		// justOne holds the most recently started wire in a static field shared by all instances.
		justOne = gameObject;
		this.owner = owner;
		// The width is fixed. The length starts at zero and Update sets it.
		this.scale.x = GameController.scale * 5;
		this.scale.y = 0;
		transform.localPosition = owner.transform.localPosition;
	}

	void Update ()
	{
		if (Input.GetMouseButton (0)) {
			// The pointer's offset from the owner. The diagonals split it into right, up, down and
			// left. For example, (3,1) is right, (1,3) is up, (1,-3) is down and (-3,1) is left. A
			// zero offset falls through to left.
			deltaPicker.x = GameController.picker.x - owner.transform.localPosition.x + Camera.main.transform.localPosition.x;
			deltaPicker.y = GameController.picker.y - owner.transform.localPosition.y + Camera.main.transform.localPosition.y;
			//(1,0)
			if ((deltaPicker.x >= deltaPicker.y) && (deltaPicker.x > -deltaPicker.y)) {
				if (owner.lineXUpper) {
					// Rotating by -90 points the wire's local y axis along +x, so scale.y is the
					// wire's length.
					transform.localRotation = Quaternion.Euler (0, 0, - 90);
					isX = true;
					isUpper = true;
					// The wire follows the pointer but never passes the connected piece. With the
					// piece 300 units to the right, a pointer at 120 gives length 120 and a
					// pointer at 450 gives 300.
					if (deltaPicker.x < owner.lineXUpper.connectToObject.transform.localPosition.x - owner.transform.localPosition.x) {
						this.scale.y = deltaPicker.x;
						isConnect = true;
					} else {
						this.scale.y = owner.lineXUpper.connectToObject.transform.localPosition.x - owner.transform.localPosition.x;
						isConnect = true;
					}
					transform.localScale = this.scale;
				} else {
					// When there is no line in this direction, zero scale hides the wire.
					transform.localScale = Vector2.zero;
				}
			//(0,1)	
			} else if ((deltaPicker.x < deltaPicker.y) && (-deltaPicker.x < deltaPicker.y)) {
				if (owner.lineYUpper) {
					transform.localRotation = Quaternion.Euler (Vector3.zero);
					isX = false;
					isUpper = true;
					if (deltaPicker.y < owner.lineYUpper.connectToObject.transform.localPosition.y - owner.transform.localPosition.y) {
						this.scale.y = deltaPicker.y;
						isConnect = true;
					} else {
						this.scale.y = owner.lineYUpper.connectToObject.transform.localPosition.y - owner.transform.localPosition.y;
						isConnect = true;
					}
					transform.localScale = this.scale;
				} else {
					transform.localScale = Vector2.zero;
				}
				//(0,-1)
			} else if ((deltaPicker.x <= -deltaPicker.y) && (deltaPicker.x > deltaPicker.y)) {
				if (owner.lineYLower) {
					transform.localRotation = Quaternion.Euler (0, 0, 180);
					isX = false;
					isUpper = false;
					// Downward offsets are negative, so the comparison is reversed and the length
					// is negated. With the pointer at -120 and the piece 300 below, the length is
					// 120.
					if (deltaPicker.y > owner.lineYLower.connectToObject.transform.localPosition.y - owner.transform.localPosition.y) {
						this.scale.y = - deltaPicker.y;
						isConnect = true;
					} else {
						this.scale.y = owner.transform.localPosition.y - owner.lineYLower.connectToObject.transform.localPosition.y;
						isConnect = true;
					}
					transform.localScale = this.scale;
				} else {
					transform.localScale = Vector2.zero;
				}

			} else if ((deltaPicker.x <= -deltaPicker.y) && (deltaPicker.x <= deltaPicker.y)) {
				if (owner.lineXLower) {
					transform.localRotation = Quaternion.Euler (0, 0, 90);
					isX = true;
					isUpper = false;
					if (deltaPicker.x > owner.lineXLower.connectToObject.transform.localPosition.x - owner.transform.localPosition.x) {
						this.scale.y = - deltaPicker.x;
						isConnect = true;
					} else {
						this.scale.y = owner.transform.localPosition.x - owner.lineXLower.connectToObject.transform.localPosition.x;
						isConnect = true;
					}
					transform.localScale = this.scale;
				} else {
					transform.localScale = Vector2.zero;
				}
			}
			pointLight.transform.localRotation = transform.localRotation;
			pointLight.transform.localPosition = transform.localPosition;
			// Moves the light to the wire's tip, along the rotated local y by the wire's length.
			pointLight.transform.Translate (0, transform.localScale.y, 0);
		} else {
			// isX and isUpper keep the last direction that had a line. A release in a direction
			// without a line therefore still resolves that earlier line.
			if (isConnect) {
				CrossoverLine temp;
				bool isAble;
				LightenUpObject obj = null;
				bool isSecondConnect = false;
				if(isX) {
					if (isUpper) {
						temp = owner.lineXUpper.crossoverLine;
						isAble = true;
						// Walks the crossoverLine list through next. Any crossing wire marked
						// isFirstConnect blocks this connection.
						while (temp) {
							if (temp.crossoverLine.isFirstConnect) {
								isAble = false;
							}
							temp = temp.next;
						}
						if (isAble) {
							// A line already marked isSecondConnect gives no target.
							if (!owner.lineXUpper.isSecondConnect) {
								obj = owner.lineXUpper.connectToObject;
								isSecondConnect = owner.lineXUpper.isSecondConnect;
							}
						} 
					} else {
						temp = owner.lineXLower.crossoverLine;
						isAble = true;
						while (temp) {
							if (temp.crossoverLine.isFirstConnect) {
								isAble = false;
							}
							temp = temp.next;
						}
						if (isAble) {
							if (!owner.lineXLower.isSecondConnect) {
								obj = owner.lineXLower.connectToObject;
								isSecondConnect = owner.lineXLower.isSecondConnect;
							}
						}
					}
				} else {
					if (isUpper) {
						temp = owner.lineYUpper.crossoverLine;
						isAble = true;
						while (temp) {
							if (temp.crossoverLine.isFirstConnect) {
								isAble = false;
							}
							temp = temp.next;
						}
						if (isAble) {
							if (!owner.lineYUpper.isSecondConnect) {
								obj = owner.lineYUpper.connectToObject;
								isSecondConnect = owner.lineYUpper.isSecondConnect;
							}
						}
					} else {
						temp = owner.lineYLower.crossoverLine;
						isAble = true;
						while (temp) {
							if (temp.crossoverLine.isFirstConnect) {
								isAble = false;
							}
							temp = temp.next;
						}
						if (isAble) {
							if (!owner.lineYLower.isSecondConnect) {
								obj = owner.lineYLower.connectToObject;
								isSecondConnect = owner.lineYLower.isSecondConnect;
							}
						}
					}
				}
				if (obj) {
					switch (obj.tag) {
					case "BulbOff":
						// An unlit bulb accepts a wire only while its number is above zero, and
						// only from a battery or from a piece whose number is above zero.
						if (obj.number > 0) {
							if (owner.tag == "Battery" || owner.number > 0) {
								owner.OnConnected (isX, isUpper, true);
							}
						}
						break;
					case "Battery":
						// A battery target accepts only an unlit-bulb owner whose number is above
						// zero.
						if (owner.tag == "BulbOff") {
							if (owner.number > 0) {
								owner.OnConnected (isX, isUpper, true);
							}
						}
						break;
					}
				}
			}
			// Every release ends the drag, so the light and the wire are removed whether or not
			// anything connected.
			Destroy (pointLight);
			Destroy (gameObject);
		}
	}
}
