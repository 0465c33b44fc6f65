/*
 * Keeps the camera 2.8 units below the player once the player climbs above that height, and drives
 * a four-layer parallax background. Each layer's height follows the same offset scaled by its own
 * factor, so nearer clouds shift less than the stars. Three layers also scroll left at their own
 * speeds and wrap back to x 1 at x -20.
 */
using UnityEngine;

public class CameraScript : MonoBehaviour
{
    [SerializeField] private GameObject player;
    [SerializeField] private GameObject backgroundStars;
    [SerializeField] private GameObject backgroundBack;
    [SerializeField] private GameObject backgroundCloudsFar;
    [SerializeField] private GameObject backgroundCloudsClose;

    private float moveSpeed = 1f;

    void Start()
    {
        // Every layer starts at x 1 and the camera's height; z puts close clouds (3) nearest and
        // the back layer (6) furthest.
        backgroundStars.transform.position = new Vector3(1, transform.position.y, 5);
        backgroundBack.transform.position = new Vector3(1, transform.position.y, 6);
        backgroundCloudsFar.transform.position = new Vector3(1, transform.position.y, 4);
        backgroundCloudsClose.transform.position = new Vector3(1, transform.position.y, 3);
    }

    void Update()
    {
        // Below a player height of 2.8 the camera and layer heights stay where they were. Example:
        // player y 4.8 gives camera y 2.0, stars 1.9, back 1.6, far clouds 1.4, close clouds 0.95.
        if (player.transform.position.y >= 2.8f)
        {
            gameObject.transform.position = new Vector3(transform.position.x, player.transform.position.y - 2.8f, -10);

            backgroundStars.transform.position = new Vector3(backgroundStars.transform.position.x, (player.transform.position.y - 2.8f) * 0.95f, 5);
            backgroundBack.transform.position = new Vector3(1, (player.transform.position.y - 2.8f) * 0.8f, 6);
            backgroundCloudsFar.transform.position = new Vector3(backgroundCloudsFar.transform.position.x, (player.transform.position.y - 2.8f) * 0.7f, 4);
            backgroundCloudsClose.transform.position = new Vector3(backgroundCloudsClose.transform.position.x, (player.transform.position.y - 2.8f) * 0.475f, 3);
        }

        // Speeds are 1.2, 4 and 6 units per second; the back layer is not moved sideways here.
        backgroundStars.transform.position = backgroundStars.transform.position + Vector3.left * moveSpeed * 1.2f * Time.deltaTime;
        backgroundCloudsFar.transform.position = backgroundCloudsFar.transform.position + Vector3.left * moveSpeed * 4 * Time.deltaTime;
        backgroundCloudsClose.transform.position = backgroundCloudsClose.transform.position + Vector3.left * moveSpeed * 6 * Time.deltaTime;

        // The cast truncates toward zero, so a reset fires while x lies in (-21, -20], and the
        // layer jumps back to x 1.
        if ((int)backgroundStars.transform.position.x == -20)
        {
            backgroundStars.transform.position = new Vector3(1, backgroundStars.transform.position.y, 5);
        }

        if ((int)backgroundBack.transform.position.x == -20)
        {
            backgroundBack.transform.position = new Vector3(1, backgroundBack.transform.position.y, 6);
        }

        if ((int)backgroundCloudsFar.transform.position.x == -20)
        {
            backgroundCloudsFar.transform.position = new Vector3(1, backgroundCloudsFar.transform.position.y, 4);
        }

        if ((int)backgroundCloudsClose.transform.position.x == -20)
        {
            backgroundCloudsClose.transform.position = new Vector3(1, backgroundCloudsClose.transform.position.y, 3);
        }
    }
}
