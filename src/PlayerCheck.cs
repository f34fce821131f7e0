/*
 * Sets a 2D body's vertical velocity each frame. Pressing Fire1 launches a jump, holding it while
 * rising keeps up a speed that shrinks toward zero, and falls are capped at a fixed speed.
 */
using UnityEngine;

public class PlayerCheck : MonoBehaviour
{
    public Rigidbody2D rb2d;
    public float jumpSpeed = 10;
    public float baseHeight = 3;
    public float jumpReduce = 1;

    private float deltaTime;
    public float jumpRatio = 1;
    public float maxGravityY;


    void Start()
    {
        rb2d = GetComponent<Rigidbody2D>();
    }

    // Update is called once per frame
    void Update()
    {
        Vector3 velocity = rb2d.velocity;

        if(Input.GetButtonDown("Fire1"))
        {
            JumpStart(ref velocity);

        }
        deltaTime += Time.deltaTime;
        if(Input.GetButton("Fire1") && velocity.y > 0)
        {
            // With jumpRatio 1, half a second after the press Lerp gives 5, so y is about 7.67 ×
            // 5, or 38.3. Lerp clamps its t, so the speed reaches 0 after 1/jumpRatio seconds.
            velocity.y = Mathf.Sqrt(2 * 9.8f * baseHeight ) * Mathf.Lerp ( jumpSpeed , 0 , deltaTime * jumpRatio);
        }
   
        if( velocity.y > 0)
        {
            velocity.y *= jumpReduce;
        }

        // -20 × 1.4 caps falling at 28 units per second.
        if ( velocity.y < -20 * 1.4f)
        {
            velocity.y = -20 * 1.4f;
        
        }
      
        rb2d.velocity = velocity;
        // Keeps the most negative vertical speed seen so far.
        maxGravityY = Mathf.Min(maxGravityY, rb2d.velocity.y);
    }

    void JumpStart(ref Vector3 velocity)
    {
        deltaTime = 0;
        // Gives the launch speed that rises baseHeight under 9.8 gravity: √(2 × 9.8 × 3) ≈ 7.67.
        velocity.y = Mathf.Sqrt(2 * 9.8f * baseHeight);
    }
}
