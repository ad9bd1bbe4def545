/*
 * Pans and zooms the main camera and a second background camera together, from touch or mouse
 * input. Each frame, Update recomputes the pan bounds and snaps both cameras back to their start
 * positions whenever the main field of view has widened since the last frame. It then runs
 * HandleTouch, and runs HandleMouse only when no finger is down. Both input paths call PanCamera
 * and ZoomCamera, which change both cameras by the same amount and share lastPanPosition as the
 * anchor of the current drag. Start must run first, because it records the starting field of view
 * and positions that every reset restores.
 */
using UnityEngine;

public class CameraMove : MonoBehaviour {
    float MAX_X;
    float MAX_Y;
    float MIN_X;
    float MIN_Y;

    /// <summary>
    /// Starting field of view, restored on a double tap; changedFOV holds last frame's value so
    /// Update can detect widening.
    /// </summary>
    float fOfView;
    float changedFOV;

    /// <summary>
    /// Start positions of this camera and the background camera, used by both reset paths.
    /// </summary>
    Vector3 oldPos;

    Vector3 oldPosBackCam;

    public Camera BackgroundCam;
    
    private static readonly float PanSpeed = 5f;
    private static readonly float ZoomSpeedTouch = 0.05f;
    private static readonly float ZoomSpeedMouse = 0.05f;

    /// <summary>
    /// Index 0 is the narrowest allowed field of view (most zoomed in) and index 1 the widest.
    /// </summary>
    private static readonly float[] ZoomBounds = new float[] { 30f, 60f };

    
    private int panFingerId; // Touch mode only

    private Vector3 lastPanPosition;
    private bool wasZoomingLastFrame; // Touch mode only
    private Vector2[] lastZoomPositions; // Touch mode only

    // Use this for initialization
    void Start () {
        fOfView = Camera.main.fieldOfView;
        changedFOV = Camera.main.fieldOfView;
        
        oldPos = transform.position;
        oldPosBackCam = BackgroundCam.transform.position;
    }

    private void Update()
    {
        // The field of view cancels out, so at any nonzero value the bounds come out as x in
        // -0.9..0.9 and y in 0.3..1.8, up to float rounding.
        MAX_X = 60f / Camera.main.fieldOfView * (Camera.main.fieldOfView * 0.015f);
        MIN_X = 60f / Camera.main.fieldOfView * (Camera.main.fieldOfView * 0.015f * -1f);
        MAX_Y = 60f / Camera.main.fieldOfView * (Camera.main.fieldOfView * 0.03f);
        MIN_Y = 60f / Camera.main.fieldOfView * (Camera.main.fieldOfView * 0.005f);

        // Zooming out returns the cameras to their start positions
        if (changedFOV < Camera.main.fieldOfView)
        {
            transform.position = oldPos;
            BackgroundCam.transform.position = oldPosBackCam;
        }
        // Stored after the comparison, so only a widening between consecutive frames triggers the
        // snap back.
        changedFOV = Camera.main.fieldOfView;

        HandleTouch();
        // Mouse input is ignored whenever any touch is present.
        if (Input.touchCount == 0) HandleMouse();
    }

    private void HandleTouch()
    {
        switch (Input.touchCount)
        {
            case 1: // Panning
                // After a pinch the finger left on the screen pans on from where it is now.
                if (wasZoomingLastFrame) lastPanPosition = Input.GetTouch(0).position;
                wasZoomingLastFrame = false;
                Touch touch = Input.GetTouch(0);

                // This is checked before the plain Began branch, so the second tap of a double tap
                // resets the field of view and positions of both cameras instead of starting a new
                // drag.
                if(Input.GetTouch(0).phase == TouchPhase.Began && Input.GetTouch(0).tapCount == 2)
                {
                    Camera.main.fieldOfView = fOfView;
                    BackgroundCam.fieldOfView = fOfView;

                    transform.position = oldPos;
                    BackgroundCam.transform.position = oldPosBackCam;
                }
                else if (touch.phase == TouchPhase.Began)
                {
                    lastPanPosition = touch.position;
                    panFingerId = touch.fingerId;
                }
                else if (touch.fingerId == panFingerId && touch.phase == TouchPhase.Moved)
                {
                    PanCamera(touch.position);
                }
                break;

            case 2: // Zooming
                Vector2[] newPositions = new Vector2[] { Input.GetTouch(0).position, Input.GetTouch(1).position };
                // The first frame with two fingers only records their positions, because there is
                // no earlier distance to compare against yet.
                if (!wasZoomingLastFrame)
                {
                    lastZoomPositions = newPositions;
                    wasZoomingLastFrame = true;
                }
                else
                {
                    // Zoom based on the distance between the new positions compared to the 
                    // distance between the previous positions.

                    float newDistance = Vector2.Distance(newPositions[0], newPositions[1]);
                    

                    float oldDistance = Vector2.Distance(lastZoomPositions[0], lastZoomPositions[1]);
                    // Spreading the fingers gives a positive offset, and ZoomCamera subtracts
                    // offset*speed, which zooms in. For example, a distance going from 200 to 240
                    // pixels gives 40 * 0.05 = a 2 degree narrower view.
                    float offset = newDistance - oldDistance;
                    
                    ZoomCamera(offset, ZoomSpeedTouch);

                    lastZoomPositions = newPositions;

                    
                }
                break;

            default:
                // Zero fingers, or three or more, end the pinch, so the next two-finger contact
                // starts fresh.
                wasZoomingLastFrame = false;
                break;
        }
    }

    private void HandleMouse()
    {
        // On mouse down, capture it's position.
        // Otherwise, if the mouse is still down, pan the camera.
        if (Input.GetMouseButtonDown(0))
        {
            lastPanPosition = Input.mousePosition;
        }
        else if (Input.GetMouseButton(0))
        {
            PanCamera(Input.mousePosition);
        }

        // Check for scrolling to zoom the camera
        float scroll = Input.GetAxis("Mouse ScrollWheel");
        // A scroll value of 0 returns early in ZoomCamera; a positive value narrows the view.
        ZoomCamera(scroll, ZoomSpeedMouse);
    }

    private void PanCamera(Vector3 newPanPosition)
    {
        
        // Panning happens only while zoomed in below 55 degrees. At 55 or wider nothing moves, and
        // lastPanPosition is not updated.
        if(Camera.main.fieldOfView < 55f)
        {
            // Determine how much to move the camera
            Vector3 offset = Camera.main.ScreenToViewportPoint(lastPanPosition - newPanPosition);
            // The delta is last minus new, so the view moves against the drag. Viewport units run
            // 0..1 across the screen, so dragging over half the width moves 0.5 * 5 = 2.5 world
            // units.
            Vector3 move = new Vector3(offset.x * PanSpeed, offset.y * PanSpeed, 0);

            // Perform the movement
            transform.Translate(move, Space.World);
            BackgroundCam.transform.Translate(move, Space.World);

            Vector3 temp = transform.position;

            temp.x = Mathf.Clamp(transform.position.x, MIN_X, MAX_X);
            temp.y = Mathf.Clamp(transform.position.y, MIN_Y, MAX_Y);

            transform.position = temp;

            // The background camera takes the main camera's clamped position, not its own
            // translated one.
            BackgroundCam.transform.position = temp;

            
            // Cache the position
            lastPanPosition = newPanPosition;
        }
        
    }

    private void ZoomCamera(float offset, float speed)
    {
        if (offset == 0)
        {
            return;
        }
        Camera.main.fieldOfView -= (offset * speed);
        // Each camera applies the same delta and then its own clamp to the 30..60 range.
        Camera.main.fieldOfView = Mathf.Clamp(Camera.main.fieldOfView, ZoomBounds[0], ZoomBounds[1]);

        BackgroundCam.fieldOfView -= (offset * speed);
        BackgroundCam.fieldOfView = Mathf.Clamp(BackgroundCam.fieldOfView, ZoomBounds[0], ZoomBounds[1]);
    }
    
}
