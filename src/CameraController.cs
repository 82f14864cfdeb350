/*
 * Sets up the camera once for the screen shape, then keeps it trailing the hero horizontally.
 * Start caps the frame rate at 60, records the camera's x offset from the hero, and picks a layout
 * from the aspect ratio that lowers the ceiling, resizes the view and shifts the camera down.
 * Update rewrites only x, so that vertical shift persists.
 */
using UnityEngine;
using System.Collections;

public class CameraController : MonoBehaviour {

	public Transform ceiling;
	public GameObject turnUpSound, tapToStart, titleHover;

	public GameObject hero;

	private float initXCamOffset;

	private Camera cam;

	// Use this for initialization
	void Start () {
		Application.targetFrameRate = 60;

		initXCamOffset = transform.position.x - hero.transform.position.x;

		cam = GetComponent<Camera>();
		float aspect = cam.aspect;

		// Width over height: portrait 1080x1920 is 0.5625 and keeps the default layout, 3:5 is
		// 0.6, 10:16 is 0.625, 2:3 about 0.667, and 3:4 (0.75) takes the last branch.
		if (aspect <= 0.57) {
		} else if (aspect <= 0.61) {
			adjustFor3x5();
		} else if (aspect <= 0.63) {
			adjustFor10x16();
		} else if (aspect <= 0.67) {
			adjustFor2x3();
		} else {
			adjustFor3x4();
		}

	}
	
	private void adjustFor2x3() {
		
		ceiling.transform.position += Vector3.down * 1.4f;
		cam.orthographicSize = 4.85f;
		shiftCam(-0.54f);
		titleHover.GetComponent<TitleHoverer>().shiftTitleFor2x3();

	}

	private void adjustFor3x5() {

		ceiling.transform.position += Vector3.down * 0.7f;
		cam.orthographicSize = 5.32f;
		shiftCam(-0.24f);
	}

	private void adjustFor3x4() {

		ceiling.transform.position += Vector3.down * 2f;
		cam.orthographicSize = 4.27f;
		shiftCam(-0.89f);
		titleHover.GetComponent<TitleHoverer>().shiftTitleForiPad();
		tapToStart.transform.position -= new Vector3(0f, 0.5f);
		turnUpSound.transform.position -= new Vector3(0f, 0.54f);
	}

	private void adjustFor10x16() {

		ceiling.transform.position += Vector3.down * 1f;
		cam.orthographicSize = 5.14f;
		shiftCam(-0.38f);
	}

	private void shiftCam(float amtToShiftY) {
		//Disconnect kids from camera
		ArrayList children = new ArrayList();
		// Children are copied out first because reparenting while enumerating the transform would
		// change the collection being walked; unparenting keeps their world positions, so they
		// stay put while the camera moves.
		foreach (Transform child in transform) {
			children.Add(child);
		}
		foreach (Transform child in children) {
			child.parent = null;
		}

		transform.position += new Vector3(0, amtToShiftY);

		//Restore all the kids
		foreach (Transform child in children) {
			child.parent = transform;
		}
	}

	void Update () {
		float camx = hero.transform.position.x + initXCamOffset;
		transform.position = new Vector3(camx, transform.position.y, transform.position.z);
	}

}
