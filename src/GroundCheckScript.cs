using UnityEngine;

public partial class GroundCheckScript : MonoBehaviour {
    public bool isOnGround;

    // Start is called before the first frame update
    void Start() {
        
    }

    // Update is called once per frame
    void Update() {
        
    }

    /// <summary>
    /// Sets the flag every physics step while any trigger overlaps, so contact with anything counts
    /// as ground.
    /// </summary>
    private void OnTriggerStay2D(Collider2D collision) {
        isOnGround = true;
    }

    /// <summary>
    /// Clears the flag as soon as any one collider leaves, even if another still overlaps.
    /// </summary>
    private void OnTriggerExit2D(Collider2D collider) {
        isOnGround = false;
    }
}
