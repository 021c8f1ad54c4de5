/*
 * Turns device tilt into a smoothed yaw on each physics step. The negated acceleration x is zeroed
 * near level, clamped to ±TiltLimit, eased, normalised, then scaled to at most 20 degrees.
 */
using UnityEngine;

public class TiltCSharp_back : MonoBehaviour {
    
    
    public float iPhoneTILT;
    private float TiltLowerLimit= -10.0f;
    public float TiltLimit = 10.0f;
    
    public float iPhoneTiltClamped;
    public float iPhoneTiltSmoothed;
    public float iPhoneTiltNormalised;
    public float iPhoneTiltSmoothing;

        void FixedUpdate () {

        AccelerationHelper.OnUpdate();
        iPhoneTILT = -AccelerationHelper.Acceleration.x;

        // Readings up to 0.1 either side of zero count as level and give no rotation.
        if (iPhoneTILT > 0.0f && iPhoneTILT <= 0.1f)
        {
            iPhoneTILT = 0.0f; 

        }

        if (iPhoneTILT < 0.0f && iPhoneTILT >= -0.1f)
        {
            iPhoneTILT = 0.0f;
       }





        TiltLowerLimit = -TiltLimit;

        iPhoneTiltClamped = Mathf.Clamp(iPhoneTILT, TiltLowerLimit, TiltLimit);

		
        iPhoneTiltSmoothed = Mathf.SmoothStep(iPhoneTiltSmoothed, iPhoneTiltClamped, (iPhoneTiltSmoothing * Time.deltaTime));

        // TiltLimit must be nonzero. With 10, a smoothed value of 5 gives 0.5 and a yaw of -10
        // degrees.
        iPhoneTiltNormalised = (iPhoneTiltSmoothed * (1.0f / TiltLimit));


        Vector3 transformRot = transform.localEulerAngles;
        transformRot.y =  (- iPhoneTiltNormalised * 20);
        
        transform.localEulerAngles = transformRot;

        
        
    }



}
