/*
 * Turns a touch drag into yaw and pitch for RotateGameObj, but only while ScreenPressed is set by
 * the pointer down and up handlers. Update follows one touch through index, adds its drag delta to
 * rotationX and rotationY, clamps both, and applies them on top of originalRotation.
 * originalRotation is captured 0.5 seconds after Start. stunY adds a pitch offset that fades over
 * the following frames.
 */
using UnityEngine;

public class MouseLooking_TC : MonoBehaviour
{

	public float rotationX;
	public float rotationY;
	private float rotationXtemp;
	private float rotationYtemp;

	public float sensitivityX = 1F;
	public float sensitivityY = 1F;

	public float minimumX = -360F;
	public float maximumX = 360F;

	public float minimumY = -60F;
	public float maximumY = 60F;

	public Quaternion originalRotation;
	private float stunY = 0; 

	private Vector2 controllerPositionTemp;
	private Vector2 controllerPositionNext;
	
	private Rect bounds;
	
	public float delayMouse = 1f;
	public int dir = 1;
	
	private int width;
	
	private bool delay = true;
	
	private int index = -1;
	public Transform RotateGameObj;

    public bool ScreenPressed;

	private Ray ray;
	private RaycastHit hit;
	private float playerMovedTime;
	private Quaternion xQuaternion;
	private Quaternion yQuaternion;
	private float timmedelay;

	void Awake()
	{
	}

	void Start()
	{
		Invoke ("SetOriginalRot", 0.5f);
	}
	public void On_ImagePointerDown()
	{
        ScreenPressed = true;
    }
	public void On_ImagePointerUP()
	{
        ScreenPressed = false;
	}
	void SetOriginalRot ()
	{
		originalRotation = RotateGameObj.rotation;
	}

	// Update is called once per frame
	void Update()
	{
        if (!ScreenPressed)
        {
            index = -1;
            return;
        }

        if (Input.touchCount <= 0) {
			index = -1;
		}

		// Any inspector value for sensitivityY is overwritten each frame, so both axes use
		// sensitivityX.
		sensitivityY = sensitivityX;

		// The stun offset loses a twentieth of itself each frame: 10 becomes 9.5, then 9.025.
		stunY = stunY + (-stunY) / 20f;

		for (int i = 0; i < Input.touchCount; i++) {
			Touch touch = Input.touches [i];
			
			//verify if touch has begun in the boundaries
			if (touch.position.x < Screen.width / 2 - Screen.width / 2.4f) {
				// Touches on the left edge of the screen are ignored.
			} else {
				
				if (touch.phase == TouchPhase.Began) {
					controllerPositionNext = new Vector2 (touch.position.x, Screen.height - touch.position.y);
					controllerPositionTemp = controllerPositionNext;
					index = i;
				} else if (index == i) {
					controllerPositionNext = new Vector2 (touch.position.x, Screen.height - touch.position.y);
					Vector2 current = controllerPositionNext - controllerPositionTemp;
					// controllerPositionTemp moves only 30% toward the finger each frame, so a
					// held offset of 100 pixels gives deltas of 100, 70, 49, and the rotation
					// eases out instead of stopping at once.
					rotationX = rotationXtemp + current.x * sensitivityX * Time.deltaTime;
					rotationY = rotationYtemp - dir * current.y * sensitivityY * Time.deltaTime;
					
					controllerPositionTemp = Vector2.Lerp (controllerPositionTemp, controllerPositionNext, 0.3f);
					
					if (touch.phase == TouchPhase.Ended) {
						// When the tracked touch ends, the remaining touch is adopted at its
						// current position, so the view does not jump.
						if(Input.touchCount==2 && index ==0)
						{
							controllerPositionNext = new Vector2 (Input.touches [1].position.x, Screen.height - Input.touches [1].position.y);
							controllerPositionTemp = controllerPositionNext;
							index = 0;
							return;
						}
					
						if(Input.touchCount==1)
						{
							controllerPositionNext = new Vector2 (Input.touches [0].position.x, Screen.height - Input.touches [0].position.y);
							controllerPositionTemp = controllerPositionNext;
							index = 0;
							return;
						}
					}
					
					break;
				}
			}
		}
		
		// A single touch that is not yet tracked as index 0 is adopted with no delta.
		if(Input.touchCount==1 && index != 0)
		{
			controllerPositionNext = new Vector2 (Input.touches [0].position.x, Screen.height - Input.touches [0].position.y);
			controllerPositionTemp = controllerPositionNext;
			index = 0;
		}
		
		if (rotationX >= 360) {
			rotationX = 0;
			rotationXtemp = 0;
		} 
		if (rotationX <= -360) {
			rotationX = 0;
			rotationXtemp = 0;
		}
		
		rotationX = ClampAngle(rotationX, minimumX, maximumX);
		rotationY = ClampAngle(rotationY, minimumY, maximumY);
		
		xQuaternion = Quaternion.AngleAxis(rotationX, Vector3.up);
		yQuaternion = Quaternion.AngleAxis(rotationY + stunY, Vector3.left);
		RotateGameObj.localRotation = originalRotation * xQuaternion * yQuaternion;
		// Roll is forced to zero after the yaw and pitch are combined.
		RotateGameObj.localEulerAngles = new Vector3 (RotateGameObj.localEulerAngles.x, RotateGameObj.localEulerAngles.y, 0);
		
		rotationXtemp = rotationX;
		rotationYtemp = rotationY;
	}
	
	void Stun(float val)
	{
		stunY = val;
	}
	
	/// <summary>
	/// Shifts the angle by 360 at most once and then clamps it. For example, 400 becomes 40, and a
	/// pitch of 75 with the default limits becomes 60.
	/// </summary>
	private static float ClampAngle(float angle, float min, float max)
	{
		if (angle < -360F)
		{
			angle += 360F;
		}
		if (angle > 360F)
		{
			angle -= 360F;
		}
		return Mathf.Clamp(angle, min, max);
	}
}
