// Stand-in for the Unity engine's 2D physics, with no simulation: the example reports which objects touch.
namespace UnityEngine {
    public class Rigidbody2D : Component {
        public Vector2 velocity;
    }

    public class Collider2D : Component {
        public bool IsTouching(Collider2D collider) {
            return collider != null && Engine.Contacting(gameObject, collider.gameObject) != null;
        }
    }

    public class BoxCollider2D : Collider2D {
        public Vector2 size = new Vector2(1, 1);
    }

    public class Collision2D {
        public GameObject gameObject;
    }

    public struct RaycastHit2D {
        public Collider2D collider;
        public Transform transform { get { return collider.transform; } }
    }

    public static class Physics2D {
        // Hits the newest active box that holds the point; collider is null when none does.
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction) {
            RaycastHit2D hit = new RaycastHit2D();
            foreach (GameObject gameObject in Engine.All()) {
                BoxCollider2D box = gameObject.GetComponent<BoxCollider2D>();
                if (box != null && gameObject.activeInHierarchy) {
                    Vector3 centre = box.transform.position;
                    if (System.Math.Abs(origin.x - centre.x) <= box.size.x / 2 && System.Math.Abs(origin.y - centre.y) <= box.size.y / 2) {
                        hit.collider = box;
                    }
                }
            }
            return hit;
        }
    }
}
