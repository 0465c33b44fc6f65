/*
 * Scrolls a layered wallpaper leftward. OnEnable places all four layers at x 0 with depths close
 * clouds 1, far clouds 2, stars 3 and back 4; each Update pins the three moving layers' depths,
 * shifts them left at 1.05, 4 and 6 units per second, and wraps any that reach x -18 back to x 0.
 */
using UnityEngine;

public class WallpaperMoveScript : MonoBehaviour
{
    [SerializeField] private GameObject backgroundStars;
    [SerializeField] private GameObject backgroundBack;
    [SerializeField] private GameObject backgroundCloudsFar;
    [SerializeField] private GameObject backgroundCloudsClose;

    float moveSpeed = 1f;
    /// <summary>
    /// Compared against the truncated x, so a wrap fires while x lies in (-19, -18]; close clouds
    /// starting at 0 get there after 3 seconds.
    /// </summary>
    int tpZone = -18;

    private void Update()
    {
        backgroundStars.transform.position = new Vector3(backgroundStars.transform.position.x, backgroundStars.transform.position.y, 3);
        backgroundCloudsFar.transform.position = new Vector3(backgroundCloudsFar.transform.position.x, backgroundCloudsFar.transform.position.y, 2);
        backgroundCloudsClose.transform.position = new Vector3(backgroundCloudsClose.transform.position.x, backgroundCloudsClose.transform.position.y, 1);

        backgroundStars.transform.position = backgroundStars.transform.position + Vector3.left * moveSpeed * 1.05f * Time.deltaTime;

        backgroundCloudsFar.transform.position = backgroundCloudsFar.transform.position + Vector3.left * moveSpeed * 4 * Time.deltaTime;
        backgroundCloudsClose.transform.position = backgroundCloudsClose.transform.position + Vector3.left * moveSpeed * 6 * Time.deltaTime;

        if ((int)backgroundStars.transform.position.x == tpZone)
        {
            // The wrap takes y from this object's transform, not the layer's, and the z of 4 set
            // here is put back to 3 on the next Update.
            backgroundStars.transform.position = new Vector3(0, transform.position.y, 4);

        }

        if ((int)backgroundCloudsFar.transform.position.x == tpZone)
        {
            backgroundCloudsFar.transform.position = new Vector3(0, transform.position.y, 2);
        }
        if ((int)backgroundCloudsClose.transform.position.x == tpZone)
        {
            backgroundCloudsClose.transform.position = new Vector3(0, transform.position.y, 1);
        }
    }

    private void OnEnable()
    {
        backgroundStars.transform.position = new Vector3(0, backgroundStars.transform.position.y, 3);
        backgroundBack.transform.position = new Vector3(0, backgroundBack.transform.position.y, 4);
        backgroundCloudsFar.transform.position = new Vector3(0, backgroundCloudsFar.transform.position.y, 2);
        backgroundCloudsClose.transform.position = new Vector3(0, backgroundCloudsClose.transform.position.y, 1);
    }
}
