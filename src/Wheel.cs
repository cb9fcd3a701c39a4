/*
 * Turns a drag round a square at the bottom right, sized in Start from the screen height, into
 * wheelAngle: while a press that began inside the square is held, each frame adds how far the
 * pointer's angle round the centre has moved. OnGUI draws the texture turned to match, and show
 * false stops both.
 */
using UnityEngine;

// The on-screen steering wheel: a drag round its centre turns it (counter-clockwise positive); let go, it returns to 0.
public class Wheel : MonoBehaviour {

    public Texture2D wheel;
    public bool show = true;
    public float wheelAngle;
    public float maxAngle = 200;
    public float returnSpeed = 400;
    Rect rect;
    bool held;
    float pointerAngle;

	void Start () {
        float size = Screen.height / 2.5f;
        rect = new Rect(Screen.width - size - 10, Screen.height - size - 10, size, size);
	}
	
	// Update is called once per frame
	void Update () {
        if (!show)
        {
            return;
        }
        Vector2 pointer = new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y);
        float angle = Mathf.Atan2(rect.center.y - pointer.y, pointer.x - rect.center.x) * Mathf.Rad2Deg;
        if (!Input.GetMouseButton(0))
        {
            held = false;
            wheelAngle = Mathf.MoveTowards(wheelAngle, 0, returnSpeed * Time.deltaTime);
        }
        else if (held)
        {
            // DeltaAngle keeps each step within -180 to 180, so passing behind the centre at ±180
            // adds no 360 jump; the sum stays within ±maxAngle.
            wheelAngle = Mathf.Clamp(wheelAngle + Mathf.DeltaAngle(pointerAngle, angle), -maxAngle, maxAngle);
        }
        else
        {
            held = rect.Contains(pointer);
        }
        pointerAngle = angle;
	}

    void OnGUI()
    {
        if (show)
        {
            GUIUtility.RotateAroundPivot(-wheelAngle, rect.center);
            GUI.DrawTexture(rect, wheel);
            GUIUtility.RotateAroundPivot(wheelAngle, rect.center);
        }
    }
}
