using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class WheelsScriptminus : MonoBehaviour
{
    public WheelCollider[] wheelColliders = new WheelCollider[4];
    public Transform[] tireMeshes = new Transform[4];

    public float maxTorque = 50f;
    public Transform center;
    public Text scoreText;
    bool gameOver = false;
    public Image Healthbar;
    /// <summary>
    /// Static fields outlive scene loads, so Start resets this to full on every new run.
    /// </summary>
    public static float tmpHealth = 1;
    bool Fuelbar = false;
    private Rigidbody m_rigidBody;

    void Start()
    {
        m_rigidBody = GetComponent<Rigidbody>();
        // centerOfMass is in the rigidbody's local space, so the marker's localPosition is used.
        m_rigidBody.centerOfMass = center.localPosition;
        tmpHealth = 1;
        Fuelbar = true;
        // From start, this drains 0.001 every 0.075 s no matter what the car does. Driving adds
        // the per-frame drain in Update on top.
        InvokeRepeating("changeHealth", 0.001f, 0.075f);
    }

    public void FixedUp()
    {
        // set the motor torque for each wheel
        for (int i = 0; i < 4; i++)
        {
            wheelColliders[i].motorTorque = 1000f;
        }

        gameOver = false;
        CancelInvoke("ScoreUpdate");
        InvokeRepeating("ScoreUpdate", 1.0f, 0.5f);
        Fuelbar = false;
        CancelInvoke("displayScoreUpdate");
        InvokeRepeating("displayScoreUpdate", 1.0f, 0.5f);
    }
    public void Stop()
    {
        for (int i = 0; i < 4; i++)
        {
            wheelColliders[i].motorTorque = 0;
        }
        // Setting gameOver stops the repeating score ticks from adding points, though they keep
        // being invoked.
        gameOveractive();
        gameO();
    }
    public void gameO()
    {
        
        Fuelbar = true;
    }

    void Update()
    {
        //rotate the wheel meshs to match wheel colliders

        UpdateMeshesPosition();

        //Updates the score
        scoreText.text = "Score: " + WheelsScript.score;
        // Updates the bar
        Healthbar.fillAmount = tmpHealth;
        // Game over check
        if (Healthbar.fillAmount == 0) {
            // The scene must be listed in the build settings under exactly this name.
            SceneManager.LoadScene("Game Over");
          }
        if(!Fuelbar) {
            // This runs per frame, so the rate follows frame rate. At 60 fps it removes 0.12 per
            // second.
            tmpHealth -= 0.002f;
        }
        
        

    }

    //Activates Backward Engine
    public void MoveBack()
    {
        // set the motor torque for each wheel
        for (int i = 0; i < 4; i++)
        {
            wheelColliders[i].motorTorque = -400f;
        }

    }
    // Updates the score 
    void ScoreUpdate()
    {
        if (!gameOver)
        {
            WheelsScript.score += 1;
        }
    }

    // Updates the display score 
    void displayScoreUpdate() {
        if (!gameOver) {
            WheelsScript.displayscore += 1;
        }
    }

    public void gameOveractive()
    {
        gameOver = true;
    }
    void changeHealth()
    { // Drains the health bar

        tmpHealth -= 0.001f;
    }
    void FixedUpdate()
    {
        // A tilt of about -1 to 1 maps to -45 to 45 degrees. For example, 0.5 gives 22.5. Only
        // wheels 0 and 1 steer.
        float angle = Input.acceleration.x * 45;
        wheelColliders[0].steerAngle = angle;
        wheelColliders[1].steerAngle = angle;
    }
    //updates the wheel mesh position to make them look like their actually moving
    void UpdateMeshesPosition()
    {
        // Both arrays must hold four entries in matching wheel order.
        for (int i = 0; i < 4; i++)
        {
            Quaternion quat;
            Vector3 position;
            wheelColliders[i].GetWorldPose(out position, out quat);
            tireMeshes[i].position = position;
            tireMeshes[i].rotation = quat;
        }
    }
}
