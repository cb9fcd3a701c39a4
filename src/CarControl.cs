using UnityEngine;

// Drives the car: CarParameters hands on the steering (SetHor, -1 left ... 1 right) and the pedal (SetVert, -1 ... 1).
public class CarControl : MonoBehaviour {

    public float topSpeed = 5;
    public float acceleration = 5;
    public float turnSpeed = 60;
    public float speed;
    float hor;
    float vert;

    public void SetHor(float value)
    {
        hor = value;
    }
    public void SetVert(float value)
    {
        vert = value;
    }

	// Update is called once per frame
	void Update () {
        speed = Mathf.MoveTowards(speed, vert * topSpeed, acceleration * Time.deltaTime);
        transform.Rotate(new Vector3(0, hor * turnSpeed * Time.deltaTime * speed / topSpeed, 0));
        transform.Translate(Vector3.forward * speed * Time.deltaTime);
	}
}
