/*
 * Sets 2D physics gravity from the device's accelerometer tilt each frame, optionally only when
 * the tilt lies near straight down.
 */
using UnityEngine;

public class AccelerometerTiltController : MonoBehaviour
{

    public float Speed = 1f;
    private float angle;

    public bool OnlyX;
    public bool Limited;
    public float AngleRange;

    public bool debug;
    [Range(-1f,1f)]
    public float DeviceX, DeviceY;
    // Update is called once per frame
    void Update()
    {
        // Reset each frame, so the inspector value is ignored; god mode frees the vertical part.
        OnlyX = !GameManager.Instance.ops.godMode;
        if(!debug)
        {
            DeviceX = Input.acceleration.x;
            DeviceY = Input.acceleration.y;
        }
        
        // Both readings zero gives NaN here, rejected later in UpdateGravity; X alone zero gives
        // infinity.
        float a = DeviceY/DeviceX;
        if(float.IsInfinity(a))
        {
            angle = DeviceY> 0?90:270;
            angle = angle*Mathf.Deg2Rad;
        }
        else if(DeviceX<0)
            angle = Mathf.Atan(a)+ Mathf.PI;
        else
            angle = Mathf.Atan(a);
        if (Limited)
        {
            // Plus 90 maps straight down (-90 or 270 degrees) to 0 or 360, so AngleRange 30
            // accepts tilts within 30 degrees of down.
            float unityAngle = angle * Mathf.Rad2Deg + 90;

            if (unityAngle < AngleRange || unityAngle > 360 - AngleRange)
            {
                UpdateGravity();
            }

        }
        else
        {
            UpdateGravity();
        }

    }
    private void UpdateGravity()
    {
        float x = Mathf.Cos(angle);
        float y = OnlyX ? Physics2D.gravity.y : Mathf.Sin(angle);
        if (float.IsNaN(x) || float.IsNaN(y))
        {
            return;
        }
        Vector2 newGravity = new Vector2(x, y);
        Physics2D.gravity = newGravity;
    }
}
