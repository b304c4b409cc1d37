/*
 * Lets an object be dragged with the mouse: Update tracks how far the cursor moved in world space,
 * and OnMouseDrag moves the transform by that amount.
 */
using UnityEngine;
 
namespace Spine.Unity.Examples {
    public class DraggableTransform : MonoBehaviour {

        Vector2 mousePreviousWorld;
        Vector2 mouseDeltaWorld;

        Camera mainCamera;

        // Use this for initialization
        void Start () {
            mainCamera = Camera.main;
        }
    
        void Update () {
            // Using the negated camera z as depth puts the point on the z=0 plane for a camera
            // looking along +z; a camera at z=-10 gives depth 10.
            Vector2 mouseWorld = mainCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, -mainCamera.transform.position.z));
            mouseDeltaWorld = mouseWorld - mousePreviousWorld;

            mousePreviousWorld = mouseWorld;
        }

        /// <summary>
        /// Unity calls OnMouseDrag only while the mouse is held on this object's collider.
        /// </summary>
        void OnMouseDrag () {
            transform.Translate(mouseDeltaWorld);
        }


    }
}
