/*
 * Sizes on-screen control textures found by name and lets the player drag a gear knob vertically.
 * Each frame, Update hands a held pointer to MovementControl, which grabs the knob if the press
 * lands on it. While the pointer is held, the knob follows the pointer's vertical motion and is
 * clamped to a band of the screen; releasing ends the drag. Keyboard checks run every frame after
 * the drag logic.
 */
using UnityEngine;

public class MobileControls : MonoBehaviour {

    GUITexture accelerationBtn;
    GUITexture upBtn, leftBtn, rightBtn, downBtn, brakeBtn, cameraViewBtn, gearBox, gearRodKey;
    private float y_assig = -35;
    public InputController ThrottleController = new InputController();

    /// <summary>
    /// y_init holds the pointer's y from the previous frame, so y_diff is the movement per frame,
    /// not the total since the press.
    /// </summary>
    float y_init, y_current, y_diff;
    bool mouseHold, knobGrabbed;
    private float topBoundary;
    private float bottomBoundary;
    Rigidbody Parent;

	// Use this for initialization
	void Start () {
        // This sets the knob's travel band: on a 1000 px tall screen the bottom limit is 520 and
        // the top is 800.
        topBoundary = Screen.height * 0.8f;
        bottomBoundary = Screen.height * 0.52f;
        Parent = transform.root.gameObject.GetComponent<Rigidbody>();
        // Each key object must exist under this exact name; otherwise Find returns null and
        // reading guiTexture throws.
        accelerationBtn = GameObject.Find("AccelerationKey").guiTexture;
        // Integer division: a 1200 px wide screen gives 80 px square keys, and a 1000 px screen
        // gives 66 px keys.
        accelerationBtn.pixelInset = new Rect(0, 0, Screen.width / 15, Screen.width / 15);
        upBtn = GameObject.Find("UpKey").guiTexture;
        upBtn.pixelInset = new Rect(0, 0, Screen.width / 15, Screen.width / 15);
        leftBtn = GameObject.Find("LeftKey").guiTexture;
        leftBtn.pixelInset = new Rect(0, 0, Screen.width / 15, Screen.width / 15);
        rightBtn = GameObject.Find("RightKey").guiTexture;
        rightBtn.pixelInset = new Rect(0, 0, Screen.width / 15, Screen.width / 15);
        brakeBtn = GameObject.Find("BrakeKey").guiTexture;
        brakeBtn.pixelInset = new Rect(0, 0, Screen.width / 15, Screen.width / 15);
        downBtn = GameObject.Find("DownKey").guiTexture;
        downBtn.pixelInset = new Rect(0, 0, Screen.width / 15, Screen.width / 15);
        cameraViewBtn = GameObject.Find("CamerazoomKey").guiTexture;
        cameraViewBtn.pixelInset = new Rect(0, 0, Screen.width / 15, Screen.width / 15);
        gearRodKey = GameObject.Find("GearRodKey").guiTexture;
        // The rod is a tall strip, width/25 by width/5, which is 48 by 240 px on a 1200 px wide
        // screen.
        gearRodKey.pixelInset = new Rect(0, 0, Screen.width / 25, Screen.width / 5);
        gearBox = GameObject.Find("GearBox").guiTexture;
        // The knob starts at 67% of screen height, inside the 52–80% band.
        gearBox.pixelInset = new Rect(Screen.width * 0.888f, Screen.height * 0.67f, Screen.width / 40, Screen.width / 70);
	}
	
	// Update is called once per frame
	void Update () {
        // This runs before the release check, so a press grabs the knob on its first frame.
        if (Input.GetMouseButton(0))
        {
            MovementControl(Input.mousePosition);
        }
        // Releasing ends the drag and clears knobGrabbed so the next press can grab the knob
        // again.
        if (Input.GetMouseButtonUp(0))
        {
            mouseHold = false;
            knobGrabbed = false;
        }
        // On the grab frame y_init equals the current y, so the knob stays still until the pointer
        // moves.
        if (mouseHold)
        {
            y_current = Input.mousePosition.y;
            y_diff = y_current - y_init;
            y_init = y_current;
            // The knob moves 0.9 px per pointer pixel, so dragging up 100 px raises it 90 px.
            gearBox.pixelInset = new Rect(Screen.width * 0.888f, gearBox.pixelInset.y + y_diff * 0.9f, Screen.width / 40, Screen.width / 70);
            print("screenHeight " + Screen.height + "pixins: " +gearBox.pixelInset.y);

            // Clamping after the move keeps the knob in the band: at y 830 with a top of 800, it
            // is set back to 800.
            if (gearBox.pixelInset.y > topBoundary)
            {
                y_diff = 0;
                gearBox.pixelInset = new Rect(gearBox.pixelInset.x, topBoundary, Screen.width / 40, Screen.width / 70);
            }
            if (gearBox.pixelInset.y < bottomBoundary)
            {
                y_diff = 0;
                gearBox.pixelInset = new Rect(gearBox.pixelInset.x, bottomBoundary, Screen.width / 40, Screen.width / 70);
            }
        }
        onKeyDown();
        onKeyUp();

	}
    void MovementControl(Vector2 position)
    {
        // knobGrabbed stops y_init from being reset on every held frame, which would zero the drag
        // delta.
        if (gearBox.GetScreenRect().Contains(position) && !knobGrabbed)
        {
            mouseHold = true;
            y_init = Input.mousePosition.y;
            knobGrabbed = true;
        }
        if (accelerationBtn.GetScreenRect().Contains(position))
        {
        }

        if (upBtn.GetScreenRect().Contains(position))
        {
        }
        if (leftBtn.GetScreenRect().Contains(position))
        {
        }
        if (brakeBtn.GetScreenRect().Contains(position))
        {
        }
        if (rightBtn.GetScreenRect().Contains(position))
        {
        }
        if (cameraViewBtn.GetScreenRect().Contains(position))
        {
        }
        if (downBtn.GetScreenRect().Contains(position))
        {
        }
    }
    private void onKeyDown()
    {
        if (Input.GetKeyDown(KeyCode.UpArrow))
        {
        }
        if (Input.GetKeyDown(KeyCode.DownArrow))
        {
        }
        if (Input.GetKeyDown(KeyCode.LeftArrow))
        {
        }
        if (Input.GetKeyDown(KeyCode.RightArrow))
        {
        }
        if (Input.GetKeyDown(KeyCode.Alpha2))
        {
        }
        if (Input.GetKeyDown(KeyCode.C))
        {
        }
        if (Input.GetKeyDown(KeyCode.B))
        {
        }		
		
    }
    private void onKeyUp()
    {
        if (Input.GetKeyUp(KeyCode.UpArrow))
        {
        }
        if (Input.GetKeyUp(KeyCode.DownArrow))
        {
        }
        if (Input.GetKeyUp(KeyCode.LeftArrow))
        {
        }
        if (Input.GetKeyUp(KeyCode.RightArrow))
        {
        }
        if (Input.GetKeyUp(KeyCode.Alpha2))
        {
        }
        if (Input.GetKeyUp(KeyCode.C))
        {
        }
        if (Input.GetKeyUp(KeyCode.B))
        {
        }
    }
}
