using UnityEngine;

/// <summary>
/// Touch movement. A touch right of the screen's centre runs right, and one left of it runs left.
/// </summary>
public class Movement : MonoBehaviour
{

    public GameObject character;
    private Rigidbody2D characterBody;

    public float moveSpeed = 300f;
    private float ScreenWidth;

    public TimeScript timeManager;

	// Use this for initialization
	void Start () {
       
		// The width is read once, in Start. A later resize keeps the old midpoint.
		ScreenWidth = Screen.width;
        characterBody =character.GetComponent<Rigidbody2D>();
    }
	
	// Update is called once per frame
	void Update () {
       
        // Each touch sets the velocity in turn, so with several touches the last one processed
        // decides the direction.
        for (int i = 0; i < Input.touchCount; i++)
        {
            if (Input.GetTouch(i).position.x > ScreenWidth / 2)
            {
                RunCharacter(1.0f);

            }
            if (Input.GetTouch(i).position.x < ScreenWidth / 2)
            {
                RunCharacter(-1.0f);
            }
            // This inner check can never pass, since x cannot be both below and above the
            // midpoint.
            if (Input.GetTouch(i).position.x <ScreenWidth/2 )
            {
                if (Input.GetTouch(i).position.x > ScreenWidth / 2)
                {
                    Debug.Log("work");
                    

                }
                
                
            }
        }

	}


    private void FixedUpdate()
    {
        
    }

    private void RunCharacter(float horizontalInput)
    {
        // Velocity is moveSpeed times the fixed time step, so the speed is the same at any frame
        // rate. A touch exactly on the midpoint moves nothing.
        characterBody.velocity = new Vector2(horizontalInput * moveSpeed * Time.fixedDeltaTime, 0f);
    }
}
