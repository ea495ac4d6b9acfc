using UnityEngine;

public class CarController : MonoBehaviour
{
    public Collider Collider { get { throw new System.NotImplementedException(); } }
    public eBikeCategory BikeCategory { get { throw new System.NotImplementedException(); } }
    public eBike BikeType { get { throw new System.NotImplementedException(); } }
    public bool Collided { get { throw new System.NotImplementedException(); } }
    public bool Finish { set { } }

    public Vector3 GetCalculatedRotation(bool b)
    {
        throw new System.NotImplementedException();
    }
}
