/*
 * Kills the Player that collides with a tile, but only when the stored style is one of the two
 * thorn styles.
 */
using UnityEngine;

public class CollisionEffect : MonoBehaviour {
    TILESTYLE _tileStyle;

    public void InitTileStyle(TILESTYLE tileStyle)
    {
        _tileStyle = tileStyle;
    }

    void OnCollisionEnter2D(Collision2D coll)
    {
        // Expects the colliding object to carry a Player component.
        if(_tileStyle == TILESTYLE.BRICK_THORN || _tileStyle == TILESTYLE.BRICK_THORN_REVERSE)
            coll.gameObject.GetComponent<Player>().Dead();
    }
}
