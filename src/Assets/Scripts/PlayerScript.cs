/*
 * Handles the player's variable-height jump with coyote time, and counts a survival score. The
 * coyote counter is refilled while FloorDetectionScript reports ground and drains by deltaTime
 * otherwise. A jump needs a positive counter, a living and unpaused player, and hasJumped cleared.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class PlayerScript : MonoBehaviour
{
    public FloorDetectionScript floorScript;

    [SerializeField] private Rigidbody2D rb;
    [SerializeField] private GameLogicScript logicScript;

    [SerializeField] public AudioSource playerJump;

    [SerializeField] private PauseButtonScript pauseButtonScript;

    [SerializeField] private Animator animator;

    public bool hasJumped = false;

    private float jumpForce = 24.0f;
    private float coyoteTime = 0.1f;
    private float coyoteTimeCounter;

    public int timeScore = 0;
    public int playerScore = 0;

    // Update is called once per frame
    void Update()
    {
        
        animator.SetFloat("Velocity", rb.velocity.y);
        
        // This copies timeScore before this frame's increment, so playerScore lags by one frame.
        playerScore = timeScore;


        if (floorScript.isGrounded)
        {
            // For example, after leaving the floor there is a 0.1 s window, which is about six
            // frames at 60 fps, in which a jump can still start.
            coyoteTimeCounter = coyoteTime;
        }
        else
        {
            coyoteTimeCounter -= Time.deltaTime;
        }

        if (logicScript.Timer == 0 && logicScript.playerDead == false)
        {
            timeScore += 1;
        }
        if (Input.GetKey(KeyCode.Space) || Input.GetKey(KeyCode.W) || Input.GetKey(KeyCode.UpArrow) || Input.GetMouseButton(0))
        {
            if (coyoteTimeCounter > 0f && logicScript.playerDead == false && pauseButtonScript.isPaused == false && hasJumped == false)
            {
                rb.velocity = new Vector2(rb.velocity.x, jumpForce);
                playerJump.Play();

                // Because the input check is GetKey, holding the key would re-trigger a jump
                // without this flag.
                hasJumped = true;
            }
        }

        if (Input.GetKeyUp(KeyCode.Space) || Input.GetKeyUp(KeyCode.W) || Input.GetKeyUp(KeyCode.UpArrow) || Input.GetMouseButtonUp(0))
        {
            if (rb.velocity.y > 0f && logicScript.playerDead == false && pauseButtonScript.isPaused == false)
            {
                rb.velocity = new Vector2(rb.velocity.x, rb.velocity.y * 0.5f);
                // Releasing early while rising halves the upward speed, and zeroing the counter
                // blocks any further jump before landing.
                coyoteTimeCounter = 0;
            }
        }
    }
}
