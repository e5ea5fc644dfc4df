/*
 * Unity component with an empty OnEnable and a private two-state enum.
 */
using UnityEngine;

public class StarHorizonClient : MonoBehaviour
{
    private void OnEnable ()
    {
    }

    private enum EClientGameState
    {
        Active,
        Disactive
    }
}
