/*
 * Drives a two-wheeled Rigidbody from player input. Update reads axes per platform and builds a
 * throttle value, inputForce. It turns that into rear-wheel motor or brake torque through the
 * current gear ratio, steers the front wheel and rolls the body by a speed-scaled lean.
 * FixedUpdate shifts gears from the engineRPM that Update last set, and writes speed, gear and RPM
 * to three labels. Start must run first to set m2bRatio and wheelBase.
 */
using UnityEngine;

public class BikeControll : MonoBehaviour {

	public const float PI = 3.1415f;
	
	/// <summary>
	/// intCurrentGear indexes this array; torque is divided by the entry, so first gear passes
	/// engineTorque/4.31 and top gear passes it whole.
	/// </summary>
	public float[] gearRatio = {4.31f,3.11f,1.88f,1.41f,1.13f,1};
	public WheelCollider frontWheel;
	public WheelCollider rearWheel;
	int intCurrentGear;
	float torqueRatio;
	bool isBrake;
	float engineTorque;
	float fltHandBrake=1f;
	float engineRPM;
	public float maxEngineRPM = 3000;
	public int acceleration=1;
	
	float speed=10;		
	public float maxSpeed = 140;
	float bikeHP;
	
	
	public GUIText guiSpeed;
	public GUIText guiGear;
	public GUIText guiRPM;


	public float mass = 250;
	public int maxSteer = 18;
	public float turnAngle =0,gyroscope,gyrosteer,steerLean,leanFactor=0;
	
	
	private float inputY;
	private float inputX;
	private float inputForce;
	
	private Transform target;
	private float wheelBase;
	private Vector3 relativeVelocity = Vector3.zero;
	public float turningRadius;
	public float leanAngle;
	public float rakeAngle = 25.0f;
	private Vector3 centerOfMass = new Vector3(0,-1,0);
	
	private float m2bRatio;
	
	private float zMass =0;

	void Start () {
		
		target = this.transform;
		// Set once from the rear wheel radius; Update multiplies inputForce by it to get
		// engineTorque.
		m2bRatio = (rearWheel.radius * 3.28084f)*2.20462f;
		this.GetComponent<Rigidbody>().centerOfMass = centerOfMass;
		
		this.GetComponent<Rigidbody>().mass = mass;
		
		wheelBase = Mathf.Abs(Vector3.Distance(frontWheel.transform.localPosition, rearWheel.transform.localPosition));
	}
	
	// Update is called once per frame
	void Update () {
		// On platforms not listed here, inputX and inputY keep their previous values.
		switch(Application.platform)
		{
		
		case RuntimePlatform.Android:
		case RuntimePlatform.IPhonePlayer:
			inputY = Input.GetAxis("Vertical");
			inputX = Input.acceleration.x;
			break;
		case RuntimePlatform.OSXPlayer:
		
			inputY = Input.GetAxis("Vertical");
			inputX = Input.GetAxis("Horizontal");
			break;
			
		case RuntimePlatform.OSXEditor:
		case RuntimePlatform.OSXWebPlayer:
			inputY = Input.GetAxis("Vertical");
			inputX = Input.GetAxis("Horizontal");
			break;
			
			case RuntimePlatform.WindowsPlayer:
			case RuntimePlatform.WindowsWebPlayer:
			case RuntimePlatform.WindowsEditor:
			inputY = Input.GetAxis("Vertical");
			inputX = Input.GetAxis("Horizontal");
			break;
		
		}
		//	Apply Drag
		this.GetComponent<Rigidbody>().drag = this.GetComponent<Rigidbody>().velocity.magnitude / 250;
		
		//Steering..
		if(inputX!=0)
		turnAngle += inputX+Time.deltaTime*2;

		// auto Straighten
		
		else if( turnAngle < -2 || turnAngle > 2 )
		turnAngle -= turnAngle*Time.deltaTime*.1f;
		else
		turnAngle=0;
	
		//Apply input
		isBrake = false;
		// While forward is held, up to 1 per frame is added, with no cap except the 10% decay at
		// the speed or RPM limit.
		if(inputY>0)
		{
			inputForce += inputY;
		}
		
		// Reverse input only bleeds the force by 10% a frame and brakes the rear wheel; it never
		// yields negative torque.
		if(inputY<0)
		{
			inputForce-=inputForce*0.1f;
			isBrake = true;
		}
		
		if(inputY==0)
		inputForce-=inputForce*0.1f;
		
		if(inputForce<0f)
		inputForce=0;
		
		// speed is still the previous frame's value here, since it is refreshed further down.
		if( speed >= maxSpeed || engineRPM >= maxEngineRPM)
		inputForce-=inputForce * 0.1f;
		
		engineTorque = inputForce*m2bRatio;
	
		// Example: inputForce 10 with m2bRatio 2 gives engineTorque 20, or about 4.64 in first
		// gear.
		torqueRatio = engineTorque/gearRatio[intCurrentGear];
		
		if(isBrake)
		{
	
			rearWheel.motorTorque=0;
			rearWheel.brakeTorque = mass;
			
		}
		else
		{
			rearWheel.brakeTorque=0;
			rearWheel.motorTorque = torqueRatio;
		}
		
		//Hand Brake
		if (Input.GetButton("Jump")==true){
			fltHandBrake = 1;
		}else{
			fltHandBrake = 0;
		}
		
		if(fltHandBrake>0)
		{
			frontWheel.brakeTorque = mass;
		}else
		{
			frontWheel.brakeTorque = 0;
		}
		
		
		//Bank to Turn
		
		speed = target.GetComponent<Rigidbody>().velocity.magnitude * 3.6f;


		// Above 1 km/h the center of mass moves along negative local z in proportion to speed,
		// e.g. about -0.68 at 100 km/h.
		if(speed>=1.0f)
		zMass = -0.0067982455f * speed;
		else
		zMass = 0;
		
		
		centerOfMass.Set(0,-1,zMass);
		
		this.GetComponent<Rigidbody>().centerOfMass = centerOfMass;
		
		engineRPM = rearWheel.rpm * gearRatio[intCurrentGear];
		
	
				
		// Held steering input adds inputX plus twice the frame time per frame; otherwise the angle
		// decays and snaps to 0 within ±2.
		turnAngle = Mathf.Clamp(turnAngle,-maxSteer,maxSteer);

		frontWheel.steerAngle = turnAngle;
		
		if(turnAngle!=0)
		{
			turningRadius = wheelBase / (turnAngle*Mathf.Cos(rakeAngle));
			leanAngle = Mathf.Atan(Mathf.Pow(speed,2)/turningRadius);
		}else
		{
			leanAngle = 0;
		}
		
		relativeVelocity = this.transform.InverseTransformDirection(this.GetComponent<Rigidbody>().velocity);
		
		
		
		
		
		// gyroscope reaches 1 at 2 m/s, so above that gyrosteer is 0 and steerLean equals
		// turnAngle.
		gyroscope = Mathf.Clamp01(this.GetComponent<Rigidbody>().velocity.magnitude / 2);
		gyrosteer = (1 - gyroscope) * 0.9f;
		steerLean = turnAngle * gyroscope;
		
		
		if(steerLean>0)
		{
			print("maxSteer steerLean : "+steerLean);
			
		}
		leanAngle = turnAngle-steerLean*gyrosteer;
		
		// Example: half of maxSpeed with turnAngle 0.5 gives a lean of 25; the clamp limits it to
		// ±45.
		leanAngle = (speed / maxSpeed) * turnAngle*100;
		leanAngle = Mathf.Clamp(leanAngle,-45,45);
		target.eulerAngles = new Vector3(target.localEulerAngles.x, target.localEulerAngles.y,-leanAngle) ;
		
   		
		
		
		target.eulerAngles.Set(0,0,leanAngle);
		this.transform.localEulerAngles.Set(0,0,-steerLean);
		
		
	}
	
	void FixedUpdate()
	{
		ShiftGears();
		
		guiSpeed.text = "Speed: " + speed.ToString("f2") + " KM/h";
		guiGear.text = "Currne Gear: " + intCurrentGear.ToString()+", Input Force: "+inputForce.ToString("f2");
		guiRPM.text = "Engine RPM: " + engineRPM.ToString("f2")+", RW RPM: " + rearWheel.rpm; 
	}
	
	void ShiftGears()
	{
	
		// An RPM cannot be both at least 1400 and at most 800, so each call shifts at most one
		// gear and cuts inputForce to 75%.
		if( engineRPM>=1400 && intCurrentGear < (gearRatio.Length-1) )
		{
			intCurrentGear++;
			inputForce = inputForce*.75f;
		}
		
		if( engineRPM<=800 && intCurrentGear>0 )
		{
			intCurrentGear--;
			inputForce = inputForce*.75f;
		}
	}
}
