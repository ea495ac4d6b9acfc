/*
 * Contract for ghost-bike file formats: text to GhostBike, GhostBike to text, plus a version
 * value.
 */
using UnityEngine;

public abstract class GhostBikeSerializerAbstract : MonoBehaviour
{

    public abstract GhostBike Deserialize(string filedata);

    public abstract string Serialize(GhostBike ghost);

    public abstract float GetMatchVersion();
}
