using UnityEngine;

/// <summary>
/// Manage the orbit manipulation of main camera.
/// </summary>
[AddComponentMenu("Camera-Control/Mouse Orbit with zoom")]
public class MouseOrbitImproved : MonoBehaviour
{
	public Transform target;
	private Rigidbody rigidbody;
	public float distance = 5.0f;
	public float xSpeed = 120.0f;
	public float ySpeed = 120.0f;

	public float yMinLimit = -20.0f;
	public float yMaxLimit = 80.0f;

	public float distanceMin = .5f;
	public float distanceMax = 15f;

    /// <summary>
    /// The intensity of the zoom.
    /// </summary>
	public float speedZoom = 20.0f;

    /// <summary>
    /// Smooth time while double mouse click is used.
    /// </summary>
	public float smoothTime = 2f;
    
    /// <summary>
    /// The camera speed when using arrow keys (not used).
    /// </summary>
	public float speed = 4.0f;

    /// <summary>
    /// The current value of rotation in x axis.
    /// </summary>
	public float x = 0.0f;

    /// <summary>
    /// The current value of rotation in y axis.
    /// </summary>
	public float y = 0.0f;

    /// <summary>
    /// The speed of x axis rotation.
    /// </summary>
	public float velocityX = 0.0f;

    /// <summary>
    /// The speed of y axis rotation.
    /// </summary>
	public float velocityY = 0.0f;

	public Vector3 position;
    public Quaternion toRotation;
	private Vector3 negDistance;

	public GameObject openCloseText;
    public GameObject onOffText;

    /// <summary>
    ///  Timer start and initialise the main variables.
    /// </summary>
    void Start()
	{
		var angles = transform.eulerAngles;
		// Yaw comes from the euler y angle; pitch comes from the euler x angle, taken within
		// -180..180 and negated, as LateUpdate negates it back.
		x = angles.x > 180 ? 360 - angles.x : -angles.x;
		y = angles.y;

		rigidbody = GetComponent<Rigidbody>();
		if (rigidbody != null)
		{
			// Stops physics from spinning the camera while it is driven here.
			rigidbody.freezeRotation = true;
		}
	}

    /// <summary>
    /// Manage the camera view at the end of the timer.
    /// </summary>
    void LateUpdate()
    {
        // With no target, the camera is left as is.
        if (target)
        {
            ///Rotate on mouse drag. We then hide the open/close and on/off texts if they are activated.
            if (Input.GetMouseButton(0))
            {
                // Horizontal drag scales with distance, so the orbit feels faster when zoomed out.
                velocityX += Input.GetAxis("Mouse X") * xSpeed * distance * 0.02f;
                velocityY -= Input.GetAxis("Mouse Y") * ySpeed * 0.02f;

                // The hints are hidden on the first drag; onOffText is hidden alongside
                // openCloseText.
                if (openCloseText.activeSelf == true)
                {
                    openCloseText.SetActive(false);
                    onOffText.SetActive(false);
                }
            }

            /// Rotates on key hit (Up / Down arrows).
            if (Input.GetKey(KeyCode.UpArrow))
			{
				velocityY += (ySpeed / 4) * .02f;
			}
			if (Input.GetKey(KeyCode.DownArrow))
			{
				velocityY -= (ySpeed / 4) * .02f;
			}

			/// Turns on key hit (Left / Right arrows).
			if (Input.GetKey(KeyCode.LeftArrow))
			{
				velocityX -= (xSpeed / 2) * .02f;
			}
			if (Input.GetKey(KeyCode.RightArrow))
			{
				velocityX += (xSpeed / 2) * .02f;
			}

			// Input is accumulated into velocities; the angles change through them and then decay.
			y += velocityX;
			x -= velocityY;

            // Pitch is limited to [yMinLimit, yMaxLimit], -20 to 80 by default.
            x = ClampAngle(x, yMinLimit, yMaxLimit);
            
			// Pitch is negated here, which matches the inverted sign of the Mouse Y term above.
			toRotation = Quaternion.Euler(-x, y, 0);

            //Zoom with input data
            distance = Mathf.Clamp(distance - Input.GetAxis("Mouse ScrollWheel") * speedZoom,
                distanceMin, distanceMax);

            //Zoom on mouse hit
            if (Input.GetMouseButton(1))
            {
                // Right-drag zoom runs at a quarter of the scroll speed.
                distance = Mathf.Clamp(distance - Input.GetAxis("Mouse Y") * speedZoom / 4,
                distanceMin, distanceMax);
            }
            negDistance = new Vector3(0.0f, 0.0f, -distance);
			// The camera sits distance units behind the target along the orbit rotation, so it
			// always faces the target.
			position = toRotation*negDistance + target.position;

			transform.rotation = toRotation;
			transform.position = position;
			// The velocities decay with frame time, so the camera glides after input stops.
			velocityX = Mathf.Lerp (velocityX, 0, Time.deltaTime * smoothTime);
			velocityY = Mathf.Lerp (velocityY, 0, Time.deltaTime * smoothTime);
        }
	}

    /// <summary>
    /// Reset all the position associated to main camera.
    /// </summary>
    public void reset()
    {
        velocityX = 0.0f;
        velocityY = 0.0f;
        // x and y take the pitch and yaw as Start does.
        var angles = transform.eulerAngles;
        x = angles.x > 180 ? 360 - angles.x : -angles.x;
        y = angles.y;
        // The zoom returns to a fixed 7, whatever distanceMin and distanceMax are.
        distance = 7.0f;
    }

    /// <summary>
    /// Clamps the angle value.
    /// </summary>
    /// <param name="angle">The value of angle to be clamped.</param>
    /// <param name="min">Minimum angle limit.</param>
    /// <param name="max">Maximum angle limit.</param>
    /// <returns></returns>
    public static float ClampAngle(float angle, float min, float max)
	{
		// Folds only one turn: -370 becomes -10, while -800 stays below the minimum and is
		// clamped.
		if (angle < -360) { angle += 360; }
		if (angle > 360) { angle -= 360; }
		return Mathf.Clamp(angle, min, max);
	}
}
