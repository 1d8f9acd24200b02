// Stand-in for Unity's physics (PhysX is not here), a plain approximation: the physic material
// (Unity's defaults: friction 0.6 static and dynamic, bounciness 0; two materials in contact are
// combined by averaging, Unity's default combine mode) and the collision report.
namespace UnityEngine
{
    public class PhysicMaterial : Object
    {
        public PhysicMaterial() { }
        public PhysicMaterial(string name) { this.name = name; }

        public float dynamicFriction { get; set; } = 0.6f;
        public float staticFriction { get; set; } = 0.6f;
        public float bounciness { get; set; }

        internal PhysicMaterial Copy(string newName)
        {
            return new PhysicMaterial(newName) { dynamicFriction = dynamicFriction, staticFriction = staticFriction, bounciness = bounciness };
        }
    }

    /// <summary>What OnCollisionEnter(Collision) receives.</summary>
    public class Collision
    {
        internal Collision(Collider other, Rigidbody otherBody, Vector3 relativeVelocity)
        {
            collider = other;
            rigidbody = otherBody;
            this.relativeVelocity = relativeVelocity;
        }

        public Collider collider { get; }
        public Rigidbody rigidbody { get; }
        public Vector3 relativeVelocity { get; }
        public GameObject gameObject { get { return collider == null ? null : collider.gameObject; } }
        public Transform transform { get { return collider == null ? null : collider.transform; } }
    }
}
