/*
 * Moves its object left at moveSpeed world units per second, independent of frame rate.
 */
using UnityEngine;

public class CoinParticleScript : MonoBehaviour
{
    public float moveSpeed = 6f;

    private void Update()
    {
        transform.position = transform.position + (Vector3.left * moveSpeed * Time.deltaTime);
    }
}
