using UnityEngine;

public class UiFinishGame : MonoBehaviour
{
}
