/*
 * Runs one car each frame. It measures the car's squared local speeds, places a health bar above
 * the car and, in race mode, works out a progress score. Each physics step first checks hit
 * points. It then runs either the checkpoint-following AI or the derby AI, which chases entries of
 * target, and writes steer, throttle and brake into the bot inputs of MobileCarController.
 * Collisions lower hitPoints, and checkpoint triggers move currentWaypointObject along
 * wayPointScript.nextTargets. Both AI paths share stuck-recovery state: once the car has been slow
 * for stopCount seconds it reverses, and a second later it is lifted and levelled.
 */
using UnityEngine;
using System.Collections.Generic;

public class UCCarControl : MonoBehaviour 
{
    public int carIndex;
    public bool human;
    public bool randomTargets = true;
    public List<GameObject> target = new List<GameObject>();

    public GameObject sparks;
    public GameObject crashSmoke;
    public GameObject crashParts;
    public GameObject camera;
    /// <summary>
    /// Squared sideways speed in the car's own space, set in Update; squared values avoid a square
    /// root, so thresholds below are also squared.
    /// </summary>
    public float sqrVelx;
    /// <summary>
    /// Squared forward speed in the car's own space, compared against squared thresholds such as 1,
    /// 10 and 15.
    /// </summary>
    public float sqrvelz;
    private float carSpeedKPH;
    public float directBrake;
    public float maxSteer;
    public float maxEngineTorque;
	
    public float inputSteer;
    public float inputTorque;    
	
    public Transform COM;
    public Transform PoV;
    public int currentWaypoint;
    public GameObject currentWaypointObject;
    /// <summary>
    /// This car's target in its own space, at its own height.
    /// </summary>
    public Vector3 RelativeWaypointPosition;
    public int lap;
    public float testSQRVel;
    private bool isBrakeRelease;
    public float startSpeedKPH;
	public Vector3 contPointCoord;
    public float hitPoints = 100;
    public bool isAlife = true;
    public GameObject fire;
    public GameObject smoke;
    public bool isPaused;
    public Vector3 point;

    public bool isStop;
    public bool isRear;
    /// <summary>
    /// Seconds the car must stay slow before it starts reversing; one more second triggers the
    /// lift-and-level reset.
    /// </summary>
    public float stopCount = 3;
    /// <summary>
    /// Seconds a reverse manoeuvre lasts, counted from rearTime.
    /// </summary>
    public float rearCount = 3;
    public float stopTime;
    /// <summary>
    /// The huge start value keeps the wrong-way check off until the first correct checkpoint sets
    /// it to the current time.
    /// </summary>
    public float waypointTime = 100000000000f;
    private float rearTime;

    public bool isPlayerTarget;

    public GameObject fivePoints;

    public int roundMoney;

    public int gameMode;

    public GameObject carHealth;
    public GameObject marker;

    public float waypointDistance;
    public float resultTelemetria;
    public bool isGameStart;
    public GameObject compas;
    public GameObject wrongWayText;
    void Awake()
    {
        // Starts as an empty object with no collider, so no checkpoint trigger can match it until
        // a real checkpoint object is assigned.
        currentWaypointObject = new GameObject();    
        camera = GameObject.Find("mainCamera");
        fivePoints = GameObject.Find("5points");
        if (fivePoints)
        {
            fivePoints.SetActive(false);
        }
        // GetInt returns 0 when the key is missing, which matches neither mode.
        gameMode = PlayerPrefs.GetInt("gameMode"); //1 - derby; 2 - race
    }

    
    void Start () 
    {
        
        if (gameMode == 2 && human)
        {
            // In race mode the human's compass starts hidden; OnTriggerEnter shows it when the car
            // reaches a wrong checkpoint.
            compas = GameObject.Find("compas");
            if (compas)
            {
                compas.SetActive(false);
            }
           
        }
        if (human)
        {
            wrongWayText = GameObject.Find("wrongWayText");
            if (wrongWayText)
            {
                // Offset and font follow screen height with integer division: at 1080 pixels the
                // offset is 216 and the font size is 154.
                wrongWayText.guiText.pixelOffset = new Vector2(0,Screen.height/5);
                wrongWayText.guiText.fontSize = Screen.height / 7;
                wrongWayText.gameObject.SetActive(false);
            }
        }
    }
	void Update () 
    {
        // Local space makes z the car's forward axis and x its sideways axis.
        Vector3 localVelocity = transform.InverseTransformDirection(rigidbody.velocity);
        sqrvelz = localVelocity.z * localVelocity.z;
        sqrVelx =  localVelocity.x * localVelocity.x;

        if (carHealth)
        {
            carHealth.transform.position = new Vector3(transform.position.x, transform.position.y+1, transform.position.z);
            carHealth.transform.LookAt(camera.transform);
            // Bar width is hitPoints/1000, so 100 hit points give a width of 0.1.
            carHealth.transform.localScale = new Vector3(hitPoints / 1000, .1f, .1f);
            if (hitPoints < 500)
            {
                carHealth.renderer.material.color = Color.yellow;
            }
            if (hitPoints < 200)
            {
                carHealth.renderer.material.color = Color.red;
            }
            

        }

        if (gameMode == 2 && currentWaypointObject)
        {
            waypointDistance = Vector3.Distance(transform.position, currentWaypointObject.transform.position);
            // Score is lap × 10,000,000 plus waypointNumber × 10,000 plus (100 − distance). For
            // example, lap 2, waypoint 5 and 30 units away give 20,050,070. A higher value means
            // more progress while the distance stays under 100 and waypoint numbers under 1000.
            resultTelemetria = (lap * 10000000) + (currentWaypointObject.GetComponent<wayPointScript>().waypointNumber*10000) + (100-waypointDistance);
        }
    }
	
	void FixedUpdate () 
	{
        // Health runs before steering so a destroyed car is flagged in the same step.
        ifAlife();
        // randomTargets picks the checkpoint-chain driver; otherwise the derby chaser runs.
        if (randomTargets)
        {
            NavigateRandomWaypoint();    
        }
        else
        {
            derbyBotsAI();
        }
        if (compas && currentWaypointObject)
        {
            compas.transform.LookAt(currentWaypointObject.transform);
        }
        
	}

    public void OnCollisionEnter(Collision col)
    {
        // Only impacts with a relative speed above 5 do damage.
        if (col.relativeVelocity.magnitude > 5)
        {
            if (col.contacts.Length > 0)
            {
                ContactPoint contact = col.contacts[0];
                // Converted to the car's local space. If there are no contacts, the previous
                // contPointCoord and point are used again.
                contPointCoord = transform.InverseTransformPoint(contact.point);
                point = contact.point;
                
            }
            // Contacts at local height −0.8 or lower, under the car, cause no damage.
            if (contPointCoord.y > -0.8f)
            {
                // Damage is |z − 2| × 5. A hit at local z = 2 costs nothing and a hit at z = −2
                // costs 20.
                hitPoints -= Mathf.Abs(contPointCoord.z-2)*5;
                Instantiate(sparks, point, transform.rotation);
                Instantiate(crashSmoke, point, transform.rotation);
                Instantiate(crashParts, point, transform.rotation);
            }            
        }
    }
	
    public void ifAlife()
    {
        // Pinning hitPoints at −1 keeps this branch running on every later step, so the car stays
        // flagged as dead.
        if (hitPoints < 0)
        {
            isAlife = false;
            fire.SetActive(true);
            smoke.SetActive(false);
            
            gameObject.GetComponent<MobileCarController>().isGameOver = true;
            hitPoints = -1;
        }
        else if (hitPoints<200)
        {
            smoke.SetActive(true);
        }
    }

    private void OnTriggerEnter(Collider col)
    {
        // A human who touches a checkpoint other than the current one, more than a second after
        // the last correct one, sees the compass and the wrong-way text.
        if (col.tag == "checkpoint" && currentWaypointObject && col.gameObject != currentWaypointObject.gameObject &&human &&  Time.time>waypointTime + 1 && compas)
        {
            compas.SetActive(true);
            wrongWayText.gameObject.SetActive(true);
        }
        if (col.tag == "checkpoint")
        {
            if (col.gameObject == currentWaypointObject)
            {
                if (col.GetComponent<wayPointScript>().nextTargets.Length > 0)
                {
                    // The lap count goes up when the car passes the checkpoint named "00", before
                    // the target moves on.
                    if (currentWaypointObject.name == "00")
                    {
                        lap++;
                    }
                    // Only the first entry of nextTargets is followed.
                    currentWaypointObject = col.GetComponent<wayPointScript>().nextTargets[0];
                    if (human)
                    {
                        if (compas)
                        {
                            compas.SetActive(false);
                            waypointTime = Time.time;
                            wrongWayText.gameObject.SetActive(false);
                        }
                    }
                }
                else
                {
                    // At the end of the chain the target becomes null, and the race AI then drives
                    // straight at full throttle.
                    currentWaypointObject = null;
                }
            }

        }
        if (col.tag == "failCollider")
        {
            // Drops hitPoints below zero, so the next ifAlife call destroys the car.
            hitPoints = -1;
        }
    }

    private void NavigateTowardsWaypoint()
    {
        if (target.Count > 0)
        {
            RelativeWaypointPosition = transform.InverseTransformPoint(target[currentWaypoint].transform.position.x, transform.position.y, target[currentWaypoint].transform.position.z);
            if (!human)
            {
                // Steer is the sine of the angle to the target: a target at local x = 3, z = 4
                // gives 0.6.
                inputSteer = RelativeWaypointPosition.x / RelativeWaypointPosition.magnitude;


                // The ratio only reaches ±1 when the target lies exactly sideways, so throttle is
                // almost always full.
                if (Mathf.Abs(inputSteer) < 1.0f) //совершается поворот
                {
                    inputTorque = 1;

                }
                else // прямая
                {
                    inputTorque = 0f;
                }
            }

            // Within 1 unit the index moves on; after the last target it wraps to 0 and adds a
            // lap.
            if (RelativeWaypointPosition.magnitude < 1)
            {
                currentWaypoint++;
                if (currentWaypoint >= target.Count)
                {
                    currentWaypoint = 0;
                    lap++;

                }
            }
        }
    }

    private void NavigateRandomWaypoint()
    {
        // Humans skip the steering logic, but the writes at the end still copy inputSteer and
        // inputTorque into the controller.
        if (!human)
        {
            if (currentWaypointObject != null)
            {
                if (!isRear)
                {
                    RelativeWaypointPosition = transform.InverseTransformPoint(currentWaypointObject.transform.position.x, transform.position.y, currentWaypointObject.transform.position.z);
                    inputSteer = RelativeWaypointPosition.x / RelativeWaypointPosition.magnitude;


                    if (Mathf.Abs(inputSteer) < 1.0f) //совершается поворот
                    {
                        // Throttle drops as the steer grows but never goes below 0.5: a steer of
                        // 0.8 gives 0.2, which is raised to 0.5.
                        inputTorque = 1 - Mathf.Abs(inputSteer);
                        if (inputTorque < 0.5f)
                        {
                            inputTorque = 0.5f;
                        }
                    }
                    else // прямая
                    {
                        inputTorque = 0f;
                    }

                    // Within 25 units, if the squared forward speed is above the waypoint's
                    // positive speed value, the car brakes with 1/distance. At 10 units that is a
                    // brake of 0.1.
                    if (RelativeWaypointPosition.magnitude < 25 && sqrvelz > currentWaypointObject.GetComponent<wayPointScript>().speed && currentWaypointObject.GetComponent<wayPointScript>().speed > 0)
                    {
                        inputTorque = -(1 / RelativeWaypointPosition.magnitude);
                    } //испытание тормоза
                }
                // Forward speed under 1 after the start counts as stuck. The first such step only
                // records stopTime.
                if (sqrvelz < 1 && isGameStart)
                {
                    if (!isStop)
                    {
                        isStop = true;
                        stopTime = Time.time;
                    }
                    else
                    {
                        if (Time.time - stopTime > stopCount && !isRear)
                        {
                            // Reverses with the steer mirrored. While isRear is set, the steering
                            // code above is skipped, so these inputs stay in force.
                            inputTorque = -1;

                            inputSteer = -RelativeWaypointPosition.x / RelativeWaypointPosition.magnitude;

                            isRear = true;
                            rearTime = Time.time;

                        }
                        // A second after reversing began the car is still slow, so it is raised 3
                        // units, levelled to its yaw, and its spin is stopped. Clearing isStop
                        // restarts the timer.
                        if (Time.time - stopTime > stopCount + 1)
                        {
                            transform.position = new Vector3(transform.position.x, transform.position.y + 3, transform.position.z);
                            transform.eulerAngles = new Vector3(0, transform.eulerAngles.y, 0);
                            rigidbody.angularVelocity = Vector3.zero;
                            isStop = false;

                        }
                    }

                }
                else if (sqrvelz > 10)
                {
                    stopTime = Time.time;
                    isStop = false;
                }
                // Reversing ends rearCount seconds after it began, and normal steering resumes.
                if (isRear && (Time.time - rearTime) > rearCount)
                {
                    isRear = false;
                }
            }
            else
            {
                inputTorque = 1;
                inputSteer = 0;
            }
        }
        // Sideways sliding cuts throttle. This sits outside the human check, so it applies to the
        // player too.
        if (sqrVelx > 1)
        {
            inputTorque = 0;
        }

        gameObject.GetComponent<MobileCarController>().botSteerInput = inputSteer;
        // A positive torque becomes throttle; a negative torque becomes a brake of the same size.
        if (inputTorque >= 0)
        {
            gameObject.GetComponent<MobileCarController>().botThrottleInput = inputTorque;
            gameObject.GetComponent<MobileCarController>().botBrakeInput = 0;
        }
        else if (inputTorque < 0)
        {
            gameObject.GetComponent<MobileCarController>().botThrottleInput = 0;
            gameObject.GetComponent<MobileCarController>().botBrakeInput = -inputTorque;
        }
    }

    private void derbyBotsAI()
    {
        if (target.Count > 0)
        {
            if (!isRear)
            {
                // The target car's position is projected to this car's height, as in the other
                // navigators.
                RelativeWaypointPosition = transform.InverseTransformPoint(target[currentWaypoint].transform.position.x, transform.position.y, target[currentWaypoint].transform.position.z);

                if (!human)
                {
                    inputSteer = RelativeWaypointPosition.x / RelativeWaypointPosition.magnitude;
                    if (Mathf.Abs(inputSteer) < 1.0f) //совершается поворот
                    {
                        inputTorque = 1;
                    }
                    else // прямая
                    {
                        inputTorque = 0f;
                    }
                }
            }


            // While reversing this uses the last stored RelativeWaypointPosition.
            if (RelativeWaypointPosition.magnitude < 5)
            {
                // Within 5 units a new random target is chosen, with up to eight rerolls while the
                // chosen car is dead; the last pick can still be a dead car.
                currentWaypoint = Random.Range(0, target.Count);
                if (!target[currentWaypoint].gameObject.GetComponent<UCCarControl>().isAlife)
                {
                    currentWaypoint = Random.Range(0, target.Count);
                }
                if (!target[currentWaypoint].gameObject.GetComponent<UCCarControl>().isAlife)
                {
                    currentWaypoint = Random.Range(0, target.Count);
                }
                if (!target[currentWaypoint].gameObject.GetComponent<UCCarControl>().isAlife)
                {
                    currentWaypoint = Random.Range(0, target.Count);
                }
                if (!target[currentWaypoint].gameObject.GetComponent<UCCarControl>().isAlife)
                {
                    currentWaypoint = Random.Range(0, target.Count);
                }
                if (!target[currentWaypoint].gameObject.GetComponent<UCCarControl>().isAlife)
                {
                    currentWaypoint = Random.Range(0, target.Count);
                }
                if (!target[currentWaypoint].gameObject.GetComponent<UCCarControl>().isAlife)
                {
                    currentWaypoint = Random.Range(0, target.Count);
                }
                if (!target[currentWaypoint].gameObject.GetComponent<UCCarControl>().isAlife)
                {
                    currentWaypoint = Random.Range(0, target.Count);
                }
                if (!target[currentWaypoint].gameObject.GetComponent<UCCarControl>().isAlife)
                {
                    currentWaypoint = Random.Range(0, target.Count);
                }
                // In mode 1 the index is forced to 0 after the rerolls.
                if (gameMode == 1)
                {
                    currentWaypoint = 0;
                }

            }
        }
        // The derby stuck threshold is a squared speed of 15, about 3.9 units per second, looser
        // than the race AI's threshold of 1.
        if (sqrvelz < 15 && isGameStart)
        {


            if (!isStop)
            {
                isStop = true;
                stopTime = Time.time;
            }
            else
            {

                if (Time.time - stopTime > stopCount && !isRear)
                {
                    inputTorque = -1;

                    // The integer overload excludes the upper bound, so this yields -1, 0 or 1.
                    inputSteer = Random.Range(-1, 2);

                    isRear = true;
                    rearTime = Time.time;

                }
                // The lift-and-level reset only runs while the car is alive, so destroyed cars
                // stay where they are.
                if (Time.time - stopTime > stopCount + 1 && isAlife)
                {
                    transform.position = new Vector3(transform.position.x, transform.position.y + 3, transform.position.z);
                    transform.eulerAngles = new Vector3(0, transform.eulerAngles.y, 0);
                    rigidbody.angularVelocity = Vector3.zero;
                    isStop = false;

                }
            }
        }
        else
        {
            // Any faster movement keeps moving the stuck timer forward, so only continuous slow
            // driving counts.
            stopTime = Time.time;
            isStop = false;
        }

        if (isRear && (Time.time - rearTime) > rearCount)
        {
            isRear = false;
        }

        // Same split as the race AI: a positive torque becomes throttle, a negative one becomes a
        // brake.
        gameObject.GetComponent<MobileCarController>().botSteerInput = inputSteer;
        if (inputTorque >= 0)
        {
            gameObject.GetComponent<MobileCarController>().botThrottleInput = inputTorque;
            gameObject.GetComponent<MobileCarController>().botBrakeInput = 0;
        }
        else if (inputTorque < 0)
        {
            gameObject.GetComponent<MobileCarController>().botThrottleInput = 0;
            gameObject.GetComponent<MobileCarController>().botBrakeInput = -inputTorque;
        }
    }


}
